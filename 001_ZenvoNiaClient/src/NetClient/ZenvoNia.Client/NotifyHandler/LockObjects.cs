/*
 * Lock-guarded FIFO queue that producers fill from any thread and a consumer drains, either all at
 * once with Pops or one item at a time with Pop; every access to the inner queue is under one
 * lock.
 */
using System.Collections.Generic;

namespace ZenvoNia.Client
{
    public class LockObjects<T>
    {
        private object thisLock = new object();
        private Queue<T> objs = new Queue<T>();

        public void Add(T obj)
        {
            lock (thisLock)
            {
                objs.Enqueue(obj);
            }
        }

        /// <summary>
        /// Moves every queued item into outList in order, dropping nulls, and reports whether
        /// anything was moved; the caller's queue is cleared first so it holds only this batch.
        /// </summary>
        public bool Pops(Queue<T> outList)
        {
            if (null == outList)
                outList = new Queue<T>();
            else
                outList.Clear();

            lock (thisLock)
            {
                T obj = default(T);
                while (objs.Count > 0)
                {
                    obj = objs.Dequeue();
                    if (null != obj)
                        outList.Enqueue(obj);
                }
            }
            return outList.Count > 0;
        }

        public bool Pop(out T obj)
        {
            lock (thisLock)
            {
                if (0 == objs.Count)
                {
                    obj = default(T);
                    return false;
                }
                obj = objs.Dequeue();
            }
            // A dequeued null item returns false even though the queue was not empty.
            return null != obj;
        }
    }
}
