/*
 * Sends and receives Packet objects as JSON over a WebSocket, and makes sure sequenced packets are
 * handled in order. Incoming text becomes a dictionary, then a Packet, which is decrypted with
 * EncryptKey and routed by its Seed. Seed 0 goes straight to the base dispatcher. The next
 * expected seed passes RecvCheck and is dispatched. Lower seeds are dropped, and higher seeds wait
 * in a locked buffer until the gap before them is filled. The expected seed is always the packet
 * event manager's RecvPacketCount plus one, so that manager owns the receive position.
 */
using WebSocket4Net;
using ZenvoNia.Common;
using System.Collections.Generic;
using System;

namespace ZenvoNia.Client
{
    public class GalnevexJsonWebSocket : JsonWebSocket
    {
        private IPacketEventManager packetEventManager;        
        /// <summary>
        /// Guards recvPackets, which the receive callback and ExcuteRecvPackets both touch; C#
        /// locks are reentrant, so the receive path can call ExcuteRecvPackets while already
        /// holding it.
        /// </summary>
        private object lockRecvPackets = new object();
        private List<Packet> recvPackets;        
        private EventHandler<MessageReceivedEventArgs> recvEventHandler;

        public BaseRequestHandler Proxy { get; set; }
        public BaseNotifyHandler Stub { get; set; }

        public GalnevexJsonWebSocket(string uri, IPacketEventManager _eventManager)
            : base(uri)
        {
            packetEventManager = _eventManager;            
            recvPackets = new List<Packet>();
        }

        /// <summary>
        /// The delegate is kept in a field so that SocketRelease can remove the very instance added
        /// here.
        /// </summary>
        protected override void OnSubscribeEvents()
        {
            recvEventHandler = new EventHandler<MessageReceivedEventArgs>(_WebSocket_MessageReceived);
            base.m_WebSocket.MessageReceived += recvEventHandler;
        }

        public void SocketRelease()
        {
            base.m_WebSocket.MessageReceived -= recvEventHandler;
            Close();
        }

        /// <summary>
        /// The packet is serialized, and optionally compressed or encrypted, with EncryptKey before
        /// JSON conversion; if the socket is not Open, the JSON is built and then dropped without
        /// error.
        /// </summary>
        public void Send(Packet pk, bool isCompress, bool isEncrypt)
        {            
            var root = new Dictionary<string, object>();

            pk.Serialize(EncryptKey, isCompress, isEncrypt);
            MiniJsonConvert.Serialize_Packet(pk, ref root);

            string json = MiniJSON.Json.Serialize(root);
            if (m_WebSocket.State == WebSocketState.Open)
                m_WebSocket.Send(json);
        }

        private void _WebSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Message))
                return;

            Packet pk                    = new Packet();
            Dictionary<string, object> dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(e.Message);
            MiniJsonConvert.Deserialize_Packet(ref pk, dict);
            pk.Deserialize(EncryptKey);

            GalnevexDebug.DebugFormat("Recv -- {0}", pk.BodyString);

            // Seed 0 marks an unsequenced packet: it skips both RecvCheck and the ordering buffer.
            if (pk.Seed == 0)
            {
                base.Excute(pk.Body.Name, pk.Body.Content);
                return;
            }
            
            int recvWaitingCount = packetEventManager.RecvPacketCount + 1;

            // Example: with RecvPacketCount 4, seed 5 is expected; seed 5 is dispatched at once,
            // and then buffered seeds 6, 7 and so on are drained.
            if (pk.Seed == recvWaitingCount)
            {
                Excute(pk);
                ExcuteRecvPackets();
                return;
            }
            
            // A seed already passed, such as a duplicate 3 while 5 is expected, is logged and
            // discarded.
            if (pk.Seed < recvWaitingCount)
            {   
                GalnevexDebug.DebugFormat("Error Recv Check Failed..-- {0}", pk.Seed);
                return;
            }

            // A seed ahead of the expected one, such as 7 while 5 is expected, is held; Sort uses
            // Packet's own comparison, and the drain runs in case the buffer now starts at the
            // expected seed.
            lock (lockRecvPackets)
            {
                recvPackets.Add(pk);
                recvPackets.Sort();
                ExcuteRecvPackets();
            }
        }

        // Hands on the buffered packets that now follow in order.
        private void ExcuteRecvPackets()
        {
            lock (lockRecvPackets)
            {
                // Iterates over a snapshot so that Remove inside the loop is allowed; the expected
                // seed is re-read from the manager on every pass, and the loop stops at the first
                // gap so later packets stay buffered.
                foreach (var recvSeed in recvPackets.ToArray())
                {
                    int recvWaitingCount = packetEventManager.RecvPacketCount + 1;
                    if (recvSeed.Seed != recvWaitingCount)
                        break;

                    Excute(recvSeed);
                    recvPackets.Remove(recvSeed);
                }
            }
        }

        /// <summary>
        /// Sequenced packets are dispatched only if the packet manager's RecvCheck accepts them; a
        /// failed check logs the seed and drops the packet.
        /// </summary>
        private void Excute(Packet pk)
        {
            if (!packetEventManager.RecvCheck(pk))
            {
                GalnevexDebug.ErrorFormat("Error Recv Check Failed..-- {0}", pk.Seed);                
                return;
            }

            base.Excute(pk.Body.Name, pk.Body.Content);
        }

        public string EncryptKey { get; set; }

        /// <summary>
        /// Conversion of dispatched content is delegated to Stub; on an exception the error goes to
        /// GalnevexDebug.Throw, and null is returned if that call returns.
        /// </summary>
        protected override object DeserializeObject(string json, Type type)
        {
            try
            {
                return Stub.DeserializeObject(json, type);            
            }
            catch(Exception ex)
            {
                GalnevexDebug.Throw(ex);
            }
            return null;
        }
    }
}
