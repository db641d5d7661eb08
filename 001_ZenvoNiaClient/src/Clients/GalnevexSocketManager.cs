/*
 * Drives one client's WebSocket connection as a state machine: OnEnterState reacts to each state
 * the base StateManager enters, and socket events push it to the next state. A normal run goes
 * FirstConnection, which builds and opens a socket, then Connected, which sends
 * PrivateConnectedRequest with a fresh client key, then Certified once the server's
 * PrivateConnectedNotify arrives, and the client is then informed. Socket errors and closes lead
 * to ReConnectionWait, which discards the socket; entering ReConnection builds a new one. On
 * reconnection the Connected request carries the old session, user ID and token, which is why UID,
 * Token and SessionID outlive each socket.
 */
using System;
using ZenvoNia.Common;
using ZenvoNia.Client.ClientStates;
using WebSocket4Net;
using SuperSocket.ClientEngine;

namespace ZenvoNia.Client
{
    public class GalnevexSocketManager : StateManager
    {
        private GalnevexJsonWebSocket webSocket;
        private IGalnevexWebClient client;
        private PacketEventManager packetManager;
        private BaseRequestHandler proxy;
        private BaseNotifyHandler stub;

        internal long UID { get; private set; }
        internal string Token { get; private set; }
        internal string SessionID { get; private set; }
        /// <summary>
        /// Regenerated on every Connected entry; the packet key that the server returns in
        /// PrivateConnectedNotify is decrypted with it.
        /// </summary>
        private string clientEncryptKey = "";
        /// <summary>
        /// Tells the first PrivateConnectedNotify apart from later ones, which must ask the server
        /// for the packets that remain.
        /// </summary>
        private bool isFirstConnection = true;

        /// <summary>
        /// The flag tracks an outage from Certified to ReConnectionWait until Certified or Closed
        /// is reached again; the time holds when the outage began.
        /// </summary>
        private bool unHappyNetwork = false;
        private DateTime unHappyNetworkTime = DateTime.Now;

        public GalnevexSocketManager(IGalnevexWebClient client, PacketEventManager packetManager,
                                BaseRequestHandler requestHandler, BaseNotifyHandler notifyHandler)
        {
            this.client = client;
            this.packetManager = packetManager;
            this.proxy = requestHandler;
            this.stub = notifyHandler;
        }

        /// <summary>
        /// Sends PrivateClose through the packet manager before moving to Closed and tearing down
        /// the socket; with no socket it does nothing.
        /// </summary>
        public void Close()
        {
            if (webSocket != null)
            {
                PrivateClose pv = new PrivateClose();
                packetManager.PrivateSend("PrivateClose", pv);

                this.ChangeState(State.Closed);

                _SocketRelease();
            }
        }
        
        /// <summary>
        /// Handlers are removed before release so that events from the discarded socket no longer
        /// reach this manager and push it into ReConnectionWait; with no socket the call does
        /// nothing.
        /// </summary>
        private void _SocketRelease()
        {
            if (webSocket != null)
            {
                webSocket.Opened -= _AsyncSocketOpened;
                webSocket.Closed -= _AsyncSocketClosed;
                webSocket.Error -= _AsyncSocketError;
                webSocket.Log -= _AsyncSocketLog;

                webSocket.SocketRelease();
                webSocket = null;
            }
        }

        /// <summary>
        /// Any previous socket is released first, so at most one socket is wired to this manager;
        /// the four private server messages are registered before Open, so handlers are in place
        /// when the first messages come in.
        /// </summary>
        private void Connection()
        {            
            _SocketRelease();

            webSocket = new GalnevexJsonWebSocket(client.Url, packetManager);

            webSocket.Opened += _AsyncSocketOpened;
            webSocket.Closed += _AsyncSocketClosed;
            webSocket.Error += _AsyncSocketError;
            webSocket.Log += _AsyncSocketLog;

            webSocket.On<PrivateConnectedNotify>("PrivateConnectedNotify", _AsyncFirstConnected);
            webSocket.On<PrivateLoginSuccessed>("PrivateLoginSuccessed", _AsyncPrivateLoginSuccessed);
            webSocket.On<PrivateRejectNotify>("PrivateRejectNotify", _AsyncPrivateRejectNotify);
            webSocket.On<PrivateAlreadyPacket>("PrivateAlreadyPacket", _AsyncPrivateAlreadyPacketMessage);
            webSocket.Proxy = proxy;
            webSocket.Stub = stub;
            // The stub receives each newly built socket before it opens.
            webSocket.Stub.OnSessionSetting(webSocket);
                        
            webSocket.Open();            
        }

        private void _AsyncFirstConnected(PrivateConnectedNotify notify)
        {
            // The server's packet key arrives encrypted with the clientEncryptKey from the
            // matching PrivateConnectedRequest; the compression and encryption settings go into
            // Global for all later packets.
            webSocket.EncryptKey = Encryptor.Decrypt(notify.encryptKey, clientEncryptKey);
            Global.IsPacketCompress = notify.compressMode;
            Global.PacketCompressMinSize = notify.compressMinSize;
            Global.IsPacketEncrypt = notify.encryptMode;

            SessionID = notify.SessionID;

            if (isFirstConnection)
            {
                GalnevexDebug.DebugFormat("AsyncFirstConnected( Url : {0} )", client.Url);
                isFirstConnection = false;
            }
            else
            {
                GalnevexDebug.DebugFormat("AsyncReConnected( Url : {0} )", client.Url);
                PrivateReConnectionReMainPacket pv = new PrivateReConnectionReMainPacket();
                // recvIndex is the number of sequenced packets this client has received so far, so
                // the server can send the ones after it.
                pv.recvIndex = packetManager.RecvPacketCount;

                packetManager.PrivateSend("PrivateReConnectionReMainPacket", pv);
                GalnevexDebug.DebugFormat("Send PrivateReConnectionReMainPacketMessage Count : {0}", pv.recvIndex);
            }

            this.ChangeState(State.Certified);
        }

        /// <summary>
        /// Stores the identity that a later Connected entry reuses as BeforeUserID and BeforeToken.
        /// </summary>
        private void _AsyncPrivateLoginSuccessed(PrivateLoginSuccessed notify)
        {
            UID = notify.UID;
            Token = notify.Token;
            GalnevexDebug.DebugFormat("PrivateLoginSuccessed( UID : {0} )", UID);
        }

        private void _AsyncPrivateRejectNotify(PrivateRejectNotify notify)
        {
            GalnevexDebug.DebugFormat("_AsyncPrivateRejectNotify( {0} - {1} )", notify.ErrorCode, notify.ErrorMessage);
            client.RejectNotify(notify);            
        }

        /// <summary>
        /// Feeds the packet manager's current send command into its own receive path, with false.
        /// </summary>
        private void _AsyncPrivateAlreadyPacketMessage(PrivateAlreadyPacket notify)
        {
            GalnevexDebug.DebugFormat("_AsyncPrivateAlreadyPacketMessage -- Command : {0}", packetManager.SendCommand);

            packetManager.RecvPacket(packetManager.SendCommand, false);
        }

        public void Send(Packet pk, bool isCompress, bool isEncrypt)
        {
            webSocket.Send(pk, isCompress, isEncrypt);
        }

        /// <summary>
        /// Returns true only when a socket exists, is Open and is not mid-send; each failing case
        /// returns false.
        /// </summary>
        public bool SocketUpdateCheck()
        {
            if (webSocket == null)
                return false;

            if (webSocket.State != WebSocketState.Open)
                return false;

            if (webSocket.IsSending)
            {
                GalnevexDebug.DebugFormat("_UpdateSendCheck .. IsSending");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on every state entry and uses the base class's old and current states. Example:
        /// Certified to ReConnectionWait starts the outage and reports its start time; steps
        /// through ReConnection and Connected leave it open; reaching Certified or Closed ends it
        /// and reports the begin and end times.
        /// </summary>
        private void _CheckUnHappyNetwork()
        {
            // 연결상황에서 실패되면 체크시작.
            if (OldState == State.Certified && CurState == State.ReConnectionWait)
            {
                unHappyNetwork = true;
                unHappyNetworkTime = DateTime.Now;
                client.AsyncUnHappyNetworkBegin(unHappyNetworkTime);
            }

            // 상태 체크..
            if(unHappyNetwork)
            {
                if (CurState == State.Certified || CurState == State.Closed)
                {
                    unHappyNetwork = false;
                    client.AsyncUnHappyNetworkEnd(unHappyNetworkTime, DateTime.Now);
                }
            }                      
        }

        #region Callback
        protected override void OnEnterState(BaseState enterState)
        {
            // Runs before the switch, so the outage begin or end is reported ahead of the state's
            // own work.
            _CheckUnHappyNetwork();

            switch (enterState.CurState)
            {
                case State.FirstConnection:
                    {
                        // UID -1 means no login yet, so the UID > 0 reconnection test in Connected
                        // fails until PrivateLoginSuccessed supplies an ID.
                        UID = -1;
                        Token = "";                        
                        Connection();
                        break;
                    }
                // Both states drop the socket; a new socket is built only when ReConnection is
                // entered.
                case State.Wait:
                case State.ReConnectionWait:
                    _SocketRelease();
                    break;
                case State.ReConnection:
                    {                        
                        Connection();
                        break;
                    }
                case State.Connected:
                    {
                        var connectedState = enterState as ConnectedState;
                        PrivateConnectedRequest req = new PrivateConnectedRequest();
                        // A fresh client key is made for each attempt; BeforeSessionID is set even
                        // on a first connection, when it holds whatever SessionID currently is,
                        // which is null before any notify.
                        clientEncryptKey = Encryptor.GetRandomEncryptKey();
                        req.BeforeSessionID = SessionID;
                        req.EncryptKeyByClient = clientEncryptKey;

                        // Resume data is sent only when the Connected state reports a reconnection
                        // and a login has already completed.
                        if (connectedState.IsReConnection && UID > 0)
                        {
                            req.ReConnectionFlag = true;
                            req.BeforeSessionID = SessionID;
                            req.BeforeUserID = UID;
                            req.BeforeToken = Token;
                        }
                        else
                        {
                            req.ReConnectionFlag = false;
                        }
                        packetManager.PrivateSend("PrivateConnectedRequest", req);
                        break;
                    }
                case State.Certified:
                    {
                        client.CertifiedSuccessed();
                        break;
                    }
                case State.Closing:
                    {
                        // Closing is entered when the reconnection limit is reached; the client is
                        // closed with error code -5.
                        BaseNotify notify = new BaseNotify();
                        notify.ErrorCode = -5;
                        notify.ErrorMessage = "ReConnectingCountOver";
                        client.Close(notify);                       
                        break;
                    }
                // These states need no action beyond the outage check made before the switch.
                case State.SocketError:
                case State.Closed:
                    break;
            }
        }

        protected override void OnLeaveState(BaseState leaveState)
        {
            
        }
        #endregion

        #region SocketEvent
        /// <summary>
        /// Socket errors and closes both lead to ReConnectionWait, while Opened leads to Connected;
        /// each runs on the socket library's callback.
        /// </summary>
        private void _AsyncSocketError(object sender, ErrorEventArgs e)
        {
            GalnevexDebug.ErrorFormat("_AsyncSocketError( Event : {0} - Exception : {1} )", e.ToString(), e.Exception.ToString());
            ChangeState(State.ReConnectionWait);
        }

        private void _AsyncSocketClosed(object sender, EventArgs e)
        {
            GalnevexDebug.ErrorFormat("_AsyncSocketClosed( Event : {0} )", e.ToString());            
            ChangeState(State.ReConnectionWait);
        }

        private void _AsyncSocketOpened(object sender, EventArgs e)
        {
            GalnevexDebug.DebugFormat("_AsyncSocketOpened( Event : {0} )", e.ToString());
            ChangeState(State.Connected);
        }

        private void _AsyncSocketLog(object sender, LogEventArgs e)
        {
            GalnevexDebug.DebugFormat("_AsyncSocketLog -- {0}", e.Log);
        }
        #endregion
    }
}
