/*
 * Groundwork for a proxy flow with one object per step. Each BaseProxyState pairs a step
 * identifier with the GalnevexHttpRequest it sends through, and subclasses override OnEnter and
 * OnNotify. Inside this namespace ProxyState resolves to ZenvoNia.Client.ProxyStates.ProxyState,
 * not to the enum GalnevexProxyClient uses. FindServerState builds the same FindServer query as
 * GalnevexProxyClient.
 */
using System;
using ZenvoNia.Common;
using ZenvoNia.Client.BaseDatas;

namespace ZenvoNia.Client.ProxyStates
{
    public class BaseProxyState
    {
        public ProxyState State { get; private set; }

        public GalnevexHttpRequest HttpRequest { get; private set; }

        public BaseProxyState(ProxyState state, GalnevexHttpRequest httpRequest)
        {
            State = state;
            HttpRequest = httpRequest;
        }

        public virtual void OnEnter(object data)
        {

        }

        public virtual void OnNotify(object data)
        {

        }
    }

    public class FindServerState : BaseProxyState
    {
        public FindServerState(GalnevexHttpRequest httpRequest) : base(ProxyState.FindServer, httpRequest)
        {

        }

        /// <summary>
        /// Expects data to be a GalnevexProxyConnectionInfo; any other value leaves info null, and
        /// the first member access throws NullReferenceException. Unlike GalnevexProxyClient, it
        /// uses a fixed 30000 timeout.
        /// </summary>
        public override void OnEnter(object data)
        {
            var request = new FindServerRequest();
            GalnevexProxyConnectionInfo info = data as GalnevexProxyConnectionInfo;

            request.StoreType = info.StoreType;
            request.ClientVersion = info.ClientVersion;

            if (info.DataManager != null)
            {
                var dataVersion = info.DataManager.GetLastVersion();
                request.DataPatchVersion = dataVersion.Version;
                request.DataPatchMatchCount = dataVersion.Count;
            }

            if (info.ResourceManager != null)
            {
                var resVersion = info.ResourceManager.GetLastVersion();
                request.ResoucrePatchVersion = resVersion.Version;
                request.ResoucrePatchUpdateDateTicks = resVersion.UpdateDateTicks;
                request.ResoucrePatchUpdateDateMatchCount = resVersion.Count;
            }
            request.UID = info.UID;
            request.ServerGroupID = info.ServerGroupID;

            var strData = MiniJsonConvert.Serialize_FindServerRequest(request);
            HttpRequest.Request(info.Url + "/FindServer.aspx", strData, HttpRequestType.None, 30000);
        }

        public override void OnNotify(object data)
        { }
    }
}
