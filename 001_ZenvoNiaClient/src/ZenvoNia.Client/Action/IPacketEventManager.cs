/*
 * Contract that checks received packets, exposes a received-packet count and registers typed
 * executors by command name.
 */
using System;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public interface IPacketEventManager
    {
        int RecvPacketCount { get; }
        bool RecvCheck(Packet pk);
        void AddExecutor<T>(string command, Action<T> executor, T param);

    }
}
