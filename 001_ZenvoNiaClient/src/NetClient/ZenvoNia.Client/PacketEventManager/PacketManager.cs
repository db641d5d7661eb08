using System.Collections.Generic;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public interface IPacketQueue
    {
        int Count { get; }
        void Enqueue(Packet pk);
        bool Dequeue(out Packet out_pk);
        bool TryPeek(out Packet out_pk);
        List<Packet> ToList();
    }

    /// <summary>
    /// 보낼 패킷 (응답 받을 때까지 보관) 과 받은 패킷 Seed 관리
    /// </summary>
    public class PacketManager<T> where T : IPacketQueue, new()
    {
        private object thisLock = new object();
        private T sendPackets = new T();
        private int sendSeed = 0;
        private int recvPacketCount = 0;

        /// <summary>
        /// 받아서 처리한 Seed 패킷 수 (다음 Seed = RecvPacketCount + 1)
        /// </summary>
        public int RecvPacketCount { get { lock (thisLock) { return recvPacketCount; } } }

        public Packet Enqueue(string name, string content)
        {
            lock (thisLock)
            {
                var pk = new Packet(name, content, ++sendSeed);
                sendPackets.Enqueue(pk);
                return pk;
            }
        }

        /// <summary>
        /// 응답 받은 맨 앞의 패킷 제거
        /// </summary>
        public Packet Pop()
        {
            Packet pk;
            sendPackets.Dequeue(out pk);
            return pk;
        }

        public bool TryPeek(ref Packet pk)
        {
            return sendPackets.TryPeek(out pk);
        }

        /// <summary>
        /// 순서대로 온 Seed 면 받은 수를 올려서 돌려줌, 아니면 -1
        /// </summary>
        public int RecvCheckSeedIndex(int seed)
        {
            lock (thisLock)
            {
                if (seed != recvPacketCount + 1)
                    return -1;
                return ++recvPacketCount;
            }
        }
    }
}
