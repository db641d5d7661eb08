/*
 * Tracks outgoing packets over the socket and the replies that complete them, driven by repeated
 * Update calls. Send queues a serialized packet and reports its start. Update drains receive
 * callbacks queued from other threads, checks the send timeout, and when the socket is ready and
 * nothing is in flight sends the head of the queue. A reply whose command matches the in-flight
 * command pops that packet, reports its end and returns sendState to Wait. Init must supply the
 * socket manager before Update can send.
 */
using ZenvoNia.Common;
using System;

namespace ZenvoNia.Client
{
    /// <summary>
    /// 이벤트 수신 데이터 체크
    /// </summary>
    public class PacketEventManager : IPacketEventManager
    {
        private IGalnevexWebClient client;
        private BaseRequestHandler proxy;

        /// <summary>
        /// Milliseconds allowed per send; nextSendTimeOut is the deadline measured from sendTime
        /// and grows by this amount each time it passes.
        /// </summary>
        private volatile int sendTimeOut;
        private volatile int nextSendTimeOut;

        public string SendCommand { get { return sendCommand; } }
        public DateTime SendTime { get { return sendTime; } }

        private string sendCommand = "";
        private DateTime sendTime = DateTime.Now;

        /// <summary>
        /// True between _Begin and _End for one command; only one command is tracked at a time.
        /// </summary>
        private volatile bool isBeginEvent = false;

        private volatile SendState sendState = SendState.Wait;

        // Socket 
        private GalnevexSocketManager socketManager;

        // 수신 체크
        private PacketManager<PacketQueue> packetManager = new PacketManager<PacketQueue>();
        /// <summary>
        /// Executors are added from receive threads and drained on the Update thread, so they pass
        /// through a locked queue.
        /// </summary>
        private LockObjects<IExecutor> recvEvents = new LockObjects<IExecutor>();
        /// <summary>
        /// Reused on each Update as the destination for drained executors instead of allocating a
        /// new queue per call.
        /// </summary>
        private System.Collections.Generic.Queue<IExecutor> out_executors = new System.Collections.Generic.Queue<IExecutor>();

        public PacketEventManager(IGalnevexWebClient client, BaseRequestHandler requestHandler)
        {
            this.client = client;
            this.proxy = requestHandler;
        }

        internal void Init(GalnevexSocketManager socketManager) { this.socketManager = socketManager; }
        internal void SetSendTimeOut(int timeOut) { this.sendTimeOut = timeOut; }
        
        internal void Close() 
        {
            // An empty sendCommand means nothing is in flight; otherwise the pending command is
            // reported as ended so the caller is not left waiting.
            if (sendCommand.Length > 0)
            {
                _End(sendCommand);
                sendState = SendState.Wait;
            }
        }

        /// <summary>
        /// 전송 패킷 등록
        /// </summary>
        internal void Send(string name, object content)
        {
            var pk = packetManager.Enqueue(name, proxy.SerializeObject(content));
            // Only the head packet is announced; if a begin is already active, _Begin ignores the
            // call.
            if (packetManager.TryPeek(ref pk))
                _Begin(pk.Body.Name);
        }

        private void _Begin(string command)
        {
            if (!isBeginEvent)
            {                
                isBeginEvent = true;
                sendCommand = command;
                sendTime = DateTime.Now;

                // Resets the deadline to one timeout period after the new sendTime.
                nextSendTimeOut = sendTimeOut;

                client.AsyncSendProtocolBegin(command);
            }            
        }

        void _End(string command)
        {
            // The name check keeps a reply for another command from ending the current one.
            if (isBeginEvent && sendCommand == command)
            {
                isBeginEvent = false;

                var data = new SendProtocolEndData();
                data.command = command;
                data.startTime = sendTime;
                data.endTime = DateTime.Now;

                client.AsyncSendProtocolEnd(data); // 유저에게 전송 완료

                sendCommand = "";
            }
        }

        /// <summary>
        /// 개별 이벤트 전송.. 
        /// </summary>
        /// <remarks>내부 패킷처리 용</remarks>        
        public void PrivateSend(string name, object content)
        {
            // These packets never enter packetManager, so they are neither resent on reconnection
            // nor popped by replies.
            var pk = new Packet(name, proxy.SerializeObject(content), 0);
            _AsyncWebSocketSend(pk, true);
        }

        /// <summary>
        /// 재접속 시 재전송 패킷처리
        /// </summary>
        internal void ReConnection()
        {
            // Only a queued packet still waiting for its reply is resent; a private send or an
            // idle state sends nothing.
            if (SendState.Sending == sendState)
            {
                Packet pk = null;
                if (packetManager.TryPeek(ref pk))
                {
                    GalnevexDebug.DebugFormat("ReSend -- Name : {0}", pk.Body.Name);
                    socketManager.Send(pk, Global.IsPacketCompress, Global.IsPacketEncrypt);
                }
            }
        }

        private void _AsyncWebSocketSend(Packet pk, bool isPrivate)
        {
            GalnevexDebug.DebugFormat("Send -- Name : {0} -- Private : {1} -- SendState : {2}", pk.Body.Name, isPrivate, sendState);
            if (isPrivate)
            {
                // A private send takes the state only when idle, so it cannot interrupt a queued
                // send that is waiting for its reply.
                if (SendState.Wait == sendState)
                    sendState = SendState.PrivateSending;
            }
            else
            {
                if (SendState.Wait == sendState)
                {
                    sendState = SendState.Sending;
                    _Begin(pk.Body.Name);
                }
                else
                {
                    GalnevexDebug.ErrorFormat("Error : _AsyncWebSocketSend .. 이미 전송중인데 호출되었다.");
                    return;
                }
            }

            socketManager.Send(pk, Global.IsPacketCompress, Global.IsPacketEncrypt);
        }

        /// <summary>
        /// 전송, 수신, 타임아웃 체크
        /// </summary>
        internal bool Update()
        {
            // 수신 Process
            _UpdateRecvCheck();
            
            // 전송 timeout 체크
            if (isBeginEvent)
            {
                // Each time the deadline passes, Update returns true once and moves the deadline
                // one period further; with a 5000 ms timeout it fires at 5000, 10000 and 15000 ms
                // until the reply arrives.
                if ((DateTime.Now - sendTime).TotalMilliseconds > nextSendTimeOut)
                {
                    nextSendTimeOut += sendTimeOut;
                    return true;
                }
            }

            // 서버 응답 체크
            if (socketManager == null || !socketManager.SocketUpdateCheck())
                return false;
            
            // 전송 
            switch (sendState)
            {
                // A private send holds the state for one cycle and then frees it for queued
                // packets.
                case SendState.PrivateSending:
                    sendState = SendState.Wait;
                    break;
                case SendState.Wait:
                    {
                        Packet pk = null;

                        if (packetManager.TryPeek(ref pk))
                        {
                            _AsyncWebSocketSend(pk, false);                         
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Execute를 사용한 이벤트 데이터 등록
        /// </summary>
        public void AddExecutor<T>(string command, Action<T> executor, T param)
        {
            try
            {
                var reT = new Executor<T>(command, executor, param);
                recvEvents.Add(reT);
            }
            catch (Exception ex)
            {
                client.AsyncException(ex);
            }
        }

        private void _UpdateRecvCheck()
        {
            recvEvents.Pops(out_executors);
            // Each received executor first completes any matching in-flight send and then runs
            // through the client, so the send is marked done before the handler sees the reply.
            foreach (var rt in out_executors)
            {
                RecvPacket(rt.Command);
                client.Executor(rt);
            }
            out_executors.Clear();
        }

        /// <summary>
        /// 수신 패킷 처리
        /// </summary>
        internal void RecvPacket(string command, bool isNotifyEvent = true)
        {
            GalnevexDebug.DebugFormat("Recv -- Command : {0}, isNotifyEvent : {1} -- SendState : {2}, SendCommand : {3}", command, isNotifyEvent,  sendState, sendCommand);

            if (SendState.Sending == sendState && sendCommand == command)
            {                
                // The head is removed only now, so an unanswered packet stays queued and
                // ReConnection can resend it.
                packetManager.Pop();
                _End(command);
                sendState = SendState.Wait;
            }
        }

        /// <summary>
        /// 재전송 하지 않은 패킷 카운터
        /// </summary>
        public int RecvPacketCount { get { return packetManager.RecvPacketCount; } }

        /// <summary>
        /// 수신 Seed 체크
        /// </summary>
        public bool RecvCheck(Packet pk)
        {
            // -1 means the seed was rejected and the packet should be ignored.
            int index = packetManager.RecvCheckSeedIndex(pk.Seed);
            if (-1 == index)
                return false;
            // Every tenth accepted index (0, 10, 20 and so on) is acknowledged to the server with
            // a private packet.
            if (index % 10 == 0)
            {
                var prFu = new PrivateRecvPacketSeed();
                prFu.recvIndex = index;
                PrivateSend("PrivateRecvPacketSeed", prFu);
            }
            return true;

        }
    }

}
