/*
 * Enumerates send progress states and the HTTP request kinds: plain, file download and data
 * download.
 */
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public enum SendState
    {
        Wait = 0,
        Sending,
        PrivateSending,
        TimeOut
    }

    public enum HttpRequestType
    {
        None = 0,
        FileDownload,
        DataDownload
    }
}
