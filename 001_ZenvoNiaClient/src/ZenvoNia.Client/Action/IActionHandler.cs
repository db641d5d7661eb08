/*
 * Contract that accepts typed Action callbacks through Add and exposes a Release operation.
 */
using System;

namespace ZenvoNia.Client
{
    public interface IActionHandler
    {
        void Add<T>(Action<T> action);
        void Release();
    }
}
