/*
 * Contract for a command to run later: its name, its parameter type and value, and Execute.
 */
using ZenvoNia.Common;
using System;

namespace ZenvoNia.Client
{
    public interface IExecutor
    {
        Type Type { get; }
        string Command { get; }

        void Execute();
        object GetParam();
    }
}
