/*
 * Plain data holders: one carries proxy progress (state, patch table, patch counts and download
 * sizes), and the other carries the settings for opening a connection through a proxy, with
 * timeouts in milliseconds.
 */
using System;
using ZenvoNia.Client.BaseDatas;

namespace ZenvoNia.Client
{
    public class GalnevexProxyStateInfo
    {
        public ProxyState State;
        public string PatchTableName;
        public int PatchTableVersion;

        public int PatchMaxCount;
        public int PatchCurCount;

        public Int64 MaxSize;
        public Int64 CurDownSize;
    }

    public class GalnevexProxyConnectionInfo
    {
        public string Url;
        public BaseDataManager DataManager;
        public ResourceManager ResourceManager;
        public string StoreType;
        public string ClientVersion;
        public Int64 UID;
        public Int32 ServerGroupID;

        /// <summary>
        /// 30 * 1000 ms gives 30 s for open and send; the download timeout is 3 * 60 * 1000 =
        /// 180000 ms, which is three minutes.
        /// </summary>
        public Int32 OpenTimeOut = 30 * 1000;
        public Int32 SendTimeOut = 30 * 1000;
        public Int32 MaxSendTimeOutCount = 10;

        public Int32 DownloadTimeOut = 3 * 60 * 1000;
        
    }
}
