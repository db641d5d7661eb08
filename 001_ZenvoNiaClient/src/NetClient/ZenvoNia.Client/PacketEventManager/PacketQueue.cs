/*
 * Lock-guarded packet FIFO that keeps a separate volatile count, so Count can be read without
 * taking the lock.
 */
using System.Collections.Generic;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public class PacketQueue : IPacketQueue
    {
        private volatile int count = 0;
        private object thisLock = new object();
        private Queue<Packet> packets = new Queue<Packet>();

        public int Count { get { return count; } }

        public PacketQueue() { }

        public void Enqueue(Packet pk)
        {
            lock (thisLock)
            {
                packets.Enqueue(pk);
                // count changes inside the same lock as the queue so the two stay in step.
                ++count;
            }
        }

        public bool Dequeue(out Packet out_pk)
        {
            lock (thisLock)
            {
                out_pk = packets.Dequeue();
                --count;
            }
            // A queued null packet still removes an entry but returns false.
            return null != out_pk;
        }

        public bool TryPeek(out Packet out_pk)
        {
            // An empty queue is answered from the volatile count without locking; a non-empty one
            // is peeked under the lock, which returns the head without removing it.
            if (0 == count)
            {
                out_pk = null;
                return false;
            }
            lock (thisLock)
            {
                out_pk = packets.Peek();
            }
            return true;
        }

        public List<Packet> ToList()
        {
            return new List<Packet>();
        }
    }
}
