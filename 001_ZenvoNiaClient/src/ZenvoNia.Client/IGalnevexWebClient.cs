/*
 * Callback surface that the connection layers use toward their owner. It covers opening and
 * closing the socket connection, sending, registering and running executors, and the Async
 * notifications for logs, errors, proxy progress, app updates, check times, send protocols and
 * unhappy-network periods.
 */
using System;

using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public interface IGalnevexWebClient
    {
        string Url { get; }
        void Open(string url, int timeOut, int sendTimeOut, int maxSendTimeOutCount);
        void Close();
        void Close(BaseNotify notify);

        void Send(string name, object content);

        void AddExecutor<T>(string command, Action<T> executor, T param);

        void AsyncWriteLog(string format, params object[] args);
        void AsyncProxyError(BaseNotify notify);
        void AsyncException(Exception ex);
        void AsyncProxyStateUpdate(GalnevexProxyStateInfo info);

        void Executor(IExecutor executor);

        void AsyncSendProtocolBegin(string command);
        void AsyncSendProtocolEnd(SendProtocolEndData data);
        void AsyncUnHappyNetworkBegin(DateTime beginTime);
        void AsyncUnHappyNetworkEnd(DateTime beginTime, DateTime endTime);

        void AsyncProxyAppUpdate(string minClientVersion);
        void AsyncProxyCheckTime(DateTime startTime, DateTime endTime, string content);

        void CertifiedSuccessed();

        string SessionID { get; }
        object NotifyHandler { get; }
        void RejectNotify(BaseNotify notify);
    }
}
