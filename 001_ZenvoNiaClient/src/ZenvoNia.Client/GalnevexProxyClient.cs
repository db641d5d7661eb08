/*
 * Drives the HTTP handshake that runs before the socket connection. It asks the server where to
 * connect and downloads any resource files and data tables the server reports as newer than the
 * local copies. It then repeats the server query until the reply names a socket address or reports
 * an app update, a check time or an error. Each step is a ProxyState: ChangeStep does the work for
 * a step, NextStep moves to the next enum member, and OnNotify handles each HTTP reply according
 * to the current state. The resource and data phases share the patch list and its cursor, and
 * progress and errors go to the IGalnevexWebClient given to the constructor.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Net;
using ZenvoNia.Common;
using ZenvoNia.Client.BaseDatas;

namespace ZenvoNia.Client
{
    public class GalnevexProxyClient : GalnevexHttpRequest
    {
        IGalnevexWebClient client;

        GalnevexProxyConnectionInfo connectionInfo;

        /// <summary>
        /// Pending downloads for the current phase; curPatchPos indexes the next entry to request,
        /// so while a resource file downloads, that file sits at curPatchPos - 1.
        /// </summary>
        List<VersionData> patchs;
        int curPatchPos;

        /// <summary>
        /// Last FindServer reply; both patch-start steps read their server-side version lists from
        /// it, so they may run only after a successful FindServer reply.
        /// </summary>
        FindServerNotify findServerNotify;

        ProxyState state;

        public ProxyState State
        {
            get { return state; }
        }

        public GalnevexProxyClient(IGalnevexWebClient client)
        {
            state = ProxyState.None;
            this.client = client;
        }

        /// <summary>
        /// Stores the settings that every later step reads and begins with the FindServer query.
        /// </summary>
        public void Start(GalnevexProxyConnectionInfo info)
        {
            connectionInfo = info;

            ChangeStep(ProxyState.FindServer);
        }

        /// <summary>
        /// Sets the step, reports it for the patch and FindServer steps, then performs it. Steps
        /// with nothing to do call NextStep at once, so one call can run through several steps
        /// synchronously; for example, on a first pass with no ResourceManager, ResourcePatchStart
        /// falls through ResourcePatch and ResourcePatchEnd into DataPatchStart.
        /// </summary>
        void ChangeStep(ProxyState changeState)
        {
            state = changeState;
            switch (state)
            {
                case ProxyState.ResourcePatchStart:
                case ProxyState.ResourcePatch:
                case ProxyState.ResourcePatchEnd:
                case ProxyState.DataPatchStart:
                case ProxyState.DataPatch:
                case ProxyState.DataPatchEnd:
                case ProxyState.FindServer:
                    _NotifyStateInfo(null);
                    break;
            }
            switch (state)
            {
                case ProxyState.ResourcePatchStart:
                    // Without a ResourceManager there are no local versions to compare, so the
                    // resource phase is skipped.
                    if (connectionInfo.ResourceManager == null)
                    {
                        NextStep();
                        return;
                    }
                    {
                        // A server file is queued unless a local entry with the same name has
                        // UpdateDateTicks at least as large; e.g. local 500 against server 600
                        // queues it, while local 600 against server 600 skips it.
                        foreach (var data in findServerNotify.ResourceVersionDatas)
                        {
                            VersionData vData;
                            if (connectionInfo.ResourceManager.VersionDatas.Exists(x => x.Name == data.Name))
                            {
                                //여기서 file 비교 해서 다르면 새로 받음...
                                var localfileData = connectionInfo.ResourceManager.VersionDatas.Find(x => x.Name == data.Name);
                                if (localfileData.UpdateDateTicks >= data.UpdateDateTicks)
                                    continue;
                            }
                            vData = new VersionData()
                            {
                                Name = data.Name,
                                Version = data.Version,
                                Size = data.Size,
                                Path = data.Path,
                                UpdateDateTicks = data.UpdateDateTicks
                            };
                            // The list is created lazily with the cursor at zero; when it already
                            // exists, new entries are appended after the existing ones.
                            if (patchs == null)
                            {
                                patchs = new List<VersionData>();
                                curPatchPos = 0;
                            }
                            patchs.Add(vData);
                        }
                    }
                    // Moves to ResourcePatch, which starts the first download, or skips ahead when
                    // nothing was queued.
                    NextStep();
                    break;
                case ProxyState.ResourcePatch:
                    _ResourcePatch();
                    break;
                case ProxyState.ResourcePatchEnd:
                    NextStep();
                    break;
                case ProxyState.DataPatchStart:
                    if (connectionInfo.DataManager == null)
                    {
                        NextStep();
                        return;
                    }
                    // Unlike the resource phase, the data phase always starts from an empty list
                    // with the cursor at zero.
                    if (patchs == null)
                    {
                        patchs = new List<VersionData>();
                    }
                    else
                    {
                        patchs.Clear();
                    }
                    curPatchPos = 0;
                    foreach (var data in findServerNotify.DataPatchs)
                    {
                        VersionData vData;
                        // A table is queued unless its local Version is at least the server's;
                        // e.g. local 3 against server 5 queues it and logs both numbers.
                        if (connectionInfo.DataManager.VersionDatas.Exists(x => x.Name == data.Name))
                        {
                            var localVersion = connectionInfo.DataManager.VersionDatas.Find(x => x.Name == data.Name);
                            if (localVersion != null)
                            {
                                if (localVersion.Version >= data.Version)
                                    continue;
                                else
                                {
                                    GalnevexDebug.DebugFormat("DataPatch -- {0}({1}), client {2} ", data.Name, data.Version, localVersion.Version);
                                }
                            }
                        }

                        // Data entries carry no path or ticks; only the name goes into the
                        // request, and Version is overwritten from the reply.
                        vData = new VersionData()
                        {
                            Name = data.Name,
                            Version = data.Version,
                            Size = data.Size,
                            Path = "",
                            UpdateDateTicks = 0
                        };
                        patchs.Add(vData);
                    }
                    NextStep();
                    break;
                case ProxyState.DataPatch:
                    _DataPatch();
                    break;
                // Sends client and store info every time, plus the latest data and resource
                // versions only for the managers that exist, so the server can choose the next
                // action.
                case ProxyState.FindServer:
                    {
                        var request = new FindServerRequest();
                        request.StoreType = connectionInfo.StoreType;
                        request.ClientVersion = connectionInfo.ClientVersion;

                        if (connectionInfo.DataManager != null)
                        {
                            var dataVersion = connectionInfo.DataManager.GetLastVersion();
                            request.DataPatchVersion = dataVersion.Version;
                            request.DataPatchMatchCount = dataVersion.Count;
                        }

                        if (connectionInfo.ResourceManager != null)
                        {
                            var resVersion = connectionInfo.ResourceManager.GetLastVersion();
                            request.ResoucrePatchVersion = resVersion.Version;
                            request.ResoucrePatchUpdateDateTicks = resVersion.UpdateDateTicks;
                            request.ResoucrePatchUpdateDateMatchCount = resVersion.Count;
                        }

                        request.UID = connectionInfo.UID;
                        request.ServerGroupID = connectionInfo.ServerGroupID;

                        var strData = MiniJsonConvert.Serialize_FindServerRequest(request);

                        // OnNotify parses the reply under its FindServer case.
                        Request(connectionInfo.Url + "/FindServer.aspx", strData, HttpRequestType.None, connectionInfo.OpenTimeOut);
                    }
                    break;
                case ProxyState.DataPatchEnd:
                    // Once every table is patched, the tables are loaded, and NextStep then lands
                    // on FindServer, so the server is queried again with the new versions.
                    if (connectionInfo.DataManager != null)
                        connectionInfo.DataManager.LoadDatas();
                    NextStep();
                    break;
            }
        }

        /// <summary>
        /// Relies on ProxyState member order: e.g. DataPatchEnd + 1 is FindServer, and FindServer +
        /// 1 is End.
        /// </summary>
        void NextStep()
        {
            state++;
            ChangeStep(state);
        }

        /// <summary>
        /// Builds a progress report for the current step; when no entry is given it uses the one at
        /// curPatchPos, if there is one. PatchCurCount is 1-based, so cursor 0 of 4 entries reports
        /// 1 of 4. The downloaded size is tracked only in ResourcePatch; other steps report the
        /// full size.
        /// </summary>
        void _NotifyStateInfo(VersionData vd)
        {
            GalnevexProxyStateInfo info = new GalnevexProxyStateInfo();
            info.State = state;
            if (vd == null)
            {
                if (patchs != null && patchs.Count > curPatchPos)
                    vd = patchs[curPatchPos];
            }
            if (vd != null)
            {
                info.PatchTableName = vd.Name;
                info.PatchTableVersion = vd.Version;

                info.PatchCurCount = curPatchPos + 1;
                info.PatchMaxCount = patchs.Count;
                info.MaxSize = vd.Size;
                info.CurDownSize = (state == ProxyState.ResourcePatch) ? vd.CurDownSize : vd.Size;
            }
            client.AsyncProxyStateUpdate(info);
        }

        /// <summary>
        /// Sends one DataPatch request for tables starting at the cursor; the cursor itself
        /// advances only in OnNotify, as tables come back.
        /// </summary>
        void _DataPatch()
        {
            if (patchs == null || patchs.Count == 0 || curPatchPos >= patchs.Count)
            {
                NextStep();
                return;
            }

            var request = new DataPatchRequest();
            request.TableNames = new List<string>();
            int reqSize = 0;
            var curVData = patchs[curPatchPos];
            _NotifyStateInfo(curVData);
            // The first remaining table is always added; because reqSize stays 0, the loop stops
            // at the first later table whose own Size exceeds 10 * 1024. With sizes 20000, 3000,
            // 4000 and 15000, the request holds the first three names.
            for (int i = curPatchPos; i < patchs.Count; i++)
            {
                var vData = patchs[i];
                if (request.TableNames.Count > 0 && reqSize + vData.Size > 10 * 1024)
                    break;
                else
                {
                    request.TableNames.Add(vData.Name);
                }
            }
            string strData = MiniJsonConvert.Serialize_DataPatchRequest(request);

            Request(connectionInfo.Url + "/DataPatch.aspx", strData, HttpRequestType.DataDownload, connectionInfo.DownloadTimeOut);
        }

        /// <summary>
        /// Starts one file download per call and advances the cursor right away, which is why
        /// OnProcess and OnNotify address the file in flight as curPatchPos - 1. When the cursor is
        /// past the end, it leaves the phase.
        /// </summary>
        void _ResourcePatch()
        {
            if (patchs == null || patchs.Count == 0 || curPatchPos >= patchs.Count)
            {
                NextStep();
                return;
            }
            VersionData vData = patchs[curPatchPos];
            // The second argument joins the ResourceManager's Path and the file name by plain
            // string concatenation, with no separator added.
            Request(vData.Path, connectionInfo.ResourceManager.Path + vData.Name, HttpRequestType.FileDownload, connectionInfo.DownloadTimeOut);
            _NotifyStateInfo(vData);
            curPatchPos++;
        }

        /// <summary>
        /// Stores the running byte total on the file in flight and reports it as progress.
        /// </summary>
        protected override void OnProcess(int currentTotalDownSize)
        {
            if (patchs == null || patchs.Count < curPatchPos - 1)
                return;
            var info = patchs[curPatchPos - 1];
            info.CurDownSize = currentTotalDownSize;
            _NotifyStateInfo(info);
        }

        /// <summary>
        /// Handles each HTTP reply according to the step that sent the request.
        /// </summary>
        protected override void OnNotify(string notifyMessage)
        {
            switch (state)
            {
                case ProxyState.ResourcePatch:
                    {
                        // Hands the finished file to the ResourceManager, then starts the next
                        // download; after the last file, _ResourcePatch moves on to
                        // ResourcePatchEnd.
                        VersionData vData = patchs[curPatchPos - 1];
                        connectionInfo.ResourceManager.DataPatch(vData);
                        _ResourcePatch();
                        return;
                    }
                case ProxyState.DataPatch:
                    {
                        var data = MiniJSON.Json.Deserialize(notifyMessage);
                        var notify = new DataPatchNotify();
                        MiniJsonConvert.Deserialize_DataPatchNotify(ref notify, (Dictionary<string, object>)data);
                        if (notify.ErrorCode == 0)
                        {
                            // Reply entries are matched to the queue by position, not by name:
                            // each decompressed payload goes to the entry at the cursor, which
                            // then advances, so the reply must list tables in request order.
                            foreach (var pd in notify.Datas)
                            {
                                var datas = Compressor.DeCompress(pd.XmlSerializeData);

                                var vData = patchs[curPatchPos];
                                vData.Version = pd.Version;
                                connectionInfo.DataManager.DataPatch(vData, datas);
                                curPatchPos++;
                            }
                            // Requests the next batch, or leaves the phase once the cursor has
                            // passed the last table.
                            _DataPatch();
                        }
                        else
                        {
                            // On error the step stays at DataPatch and no further request is sent
                            // from here.
                            client.AsyncProxyError(notify);
                        }
                    }
                    break;
                case ProxyState.FindServer:
                    {
                        var data = MiniJSON.Json.Deserialize(notifyMessage);

                        findServerNotify = new FindServerNotify();
                        MiniJsonConvert.Deserialize_FindServerNotify(ref findServerNotify, (Dictionary<string, object>)data);

                        // ResultType is acted on only when ErrorCode is zero; AppUpdate and Close
                        // just report to the client and leave the flow at FindServer.
                        if (findServerNotify.ErrorCode == 0)
                        {
                            switch (findServerNotify.ResultType)
                            {
                                case FindServerResultType.AppUpdate:
                                    GalnevexDebug.DebugFormat("Proxy -- Reuslt AppUpdate .. minClientVersion : {0}", findServerNotify.MinClientVersion);
                                    client.AsyncProxyAppUpdate(findServerNotify.MinClientVersion);
                                    break;
                                case FindServerResultType.Close:
                                    GalnevexDebug.DebugFormat("Proxy -- Reuslt CheckTime .. {0} ~ {1}, {2}", findServerNotify.StartTime, findServerNotify.EndTime, findServerNotify.Content);
                                    client.AsyncProxyCheckTime(findServerNotify.StartTime, findServerNotify.EndTime, findServerNotify.Content);
                                    break;
                                case FindServerResultType.ResourcePatch:
                                    ChangeStep(ProxyState.ResourcePatchStart);
                                    break;
                                case FindServerResultType.DataPatch:
                                    ChangeStep(ProxyState.DataPatchStart);
                                    break;
                                case FindServerResultType.Server:
                                    string url = string.Format("ws://{0}:{1}", findServerNotify.IP, findServerNotify.Port);
                                    client.Open(url, connectionInfo.OpenTimeOut, connectionInfo.SendTimeOut, connectionInfo.MaxSendTimeOutCount);
                                    NextStep();
                                    break;
                            }
                        }
                        else
                        {
                            client.AsyncProxyError(findServerNotify);
                        }
                    }
                    break;
                // For any other step, a reply simply advances to the next step.
                default:
                    {
                        NextStep();
                    }
                    break;
            }
        }

        /// <summary>
        /// Transport failures are reported as a BaseNotify: a timeout gets -60, any other status
        /// gets -59, and the status name becomes the message.
        /// </summary>
        protected override void OnWebException(WebException webEx)
        {
            BaseNotify notify = new BaseNotify();
            notify.ErrorCode = (webEx.Status == WebExceptionStatus.Timeout) ? -60 : -59;
            notify.ErrorMessage = webEx.Status.ToString();
            client.AsyncProxyError(notify);
        }
        /// <summary>
        /// Any other exception is reported with -101 and the exception's message.
        /// </summary>
        protected override void OnException(Exception ex)
        {
            BaseNotify notify = new BaseNotify();
            notify.ErrorCode = -101;
            notify.ErrorMessage = ex.Message;
            client.AsyncProxyError(notify);
        }
    }
}
