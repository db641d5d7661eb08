/*
 * Relays the base client's connection events to the rest of the game. The constructor subscribes
 * one private handler to each base event. Most handlers write a timestamped line to the shared
 * ServerLog singleton, then pass the data on through one of the public Action fields, which other
 * code assigns to listen. Proxy state updates instead drive the Title screen's text and progress
 * directly, and the first-connected handler configures send timeouts and resend mode on the client
 * itself.
 */
using System;
using System.IO;

using ZenvoNia;
using ZenvoNia.Common;

using ZenvoNia.Client;

using RCommon;

using SuperSocket.ClientEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public class RWebSocketClient : ZenvoNiaClient<RServer_RequestHandler, RServer_NotifyHandler>
{
	#region Callback define
	/// <summary>
	/// Public listener slots, all null until assigned; each is invoked only from its matching
	/// private handler below, after the log line is written.
	/// </summary>
	public System.Action<BaseNotify> eventClosed       = null;
	public System.Action<SuperSocket.ClientEngine.ErrorEventArgs> eventError    = null;
	public System.Action<System.Exception> eventException = null;
	public System.Action<BaseNotify> eventProxyServerError = null;
	public System.Action<BaseNotify> eventGlobalErrorNotifyHandler = null;

	public System.Action<string> eventServerLog        = null;
	public System.Action<string> eventSendProtocolBegin = null;
	public System.Action<string, DateTime, DateTime> eventSendProtocolEnd = null;

	/// <summary>
	/// The begin slot takes no arguments; the begin handler drops its start time, so listeners get
	/// both timestamps only from the end slot.
	/// </summary>
	public System.Action eventUnHappyNetworkBegin = null;
	public System.Action<DateTime, DateTime> eventUnHappyNetworkEnd = null;

	public System.Action eventSendTimeOutEvent = null;
	public System.Action<ProxyCheckTimeData> eventProxyCheckTimeData = null;

	public System.Action<string> eventAppUpdate = null;
	#endregion

	/// <summary>
	/// Subscribing in the constructor means every instance is wired before any connection exists,
	/// so no base event can fire without its handler.
	/// </summary>
	public RWebSocketClient()
		: base()
	{
		LogEvent						 += this.OnLog;
		FirstConnectedEvent				 += this.OnFirstConnected;
		ClosedEvent                      += this.OnClosed;
		SendProtocolBeginEvent           += this.OnSendProtocolBegin;
		SendProtocolEndEvent             += this.OnSendProtocolEnd;
		UnHappyNetworkBeginEvent         += this.OnUnHappyNetworkBegin;
		UnHappyNetworkEndEvent           += this.OnUnHappyNetworkEnd;
		ExceptionEvent					 += this.OnException;
		OnGlobalErrorNotifyEvent         += this.OnGlobalErrorNotifyHandler;
		ProxyServerErrorEvent            += this.OnProxyServerError;
		ProxyStateUpdateEvent			 += this.OnProxyStateUpdate;
		SendTimeOutEvent				 += this.OnSendTimeOut;
		ProxyAppUpdate					 += this.OnProxyAppUpdate;
		ProxyCheckTime					 += this.OnProxyCheckTime;
	}

	#region Event Handler
	/// <summary>
	/// The OnClosed and OnException log lines are stamped in UTC, while the other handlers convert
	/// the stamp to local time.
	/// </summary>
	private void OnClosed(BaseNotify notify)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnClosed", DateTime.UtcNow));
		Utility.SafeInvoke(this.eventClosed, notify);
	}

	private void OnException(Exception ex)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnException :: {1}", DateTime.UtcNow, ex.ToString()));
		Utility.SafeInvoke(this.eventException, ex);
	}

	private void OnProxyServerError(BaseNotify notify)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnProxyServerError :: {1}", DateTime.UtcNow, notify.ErrorMessage));
		Utility.SafeInvoke(eventProxyServerError, notify);
	}

	/// <summary>
	/// Each update sends the Title text event a localized string and a progress fraction; unlike
	/// the other handlers, this one writes no log line and fills no Action slot.
	/// </summary>
	private void OnProxyStateUpdate(GalnevexProxyStateInfo info)
	{
		switch(info.State)
		{
			case ProxyState.Version: MonoSingleton<Title>.Instance.eventText.Invoke(new CommonDefine.TextData(Localization.Get("PanelPopupTitle_Version"), 1f)); break;
            // Progress is the current patch count over the maximum as floats, so 3 of 12 gives
            // 0.25; both counts also fill the localized string after an empty first argument.
            case ProxyState.Download: MonoSingleton<Title>.Instance.eventText.Invoke(new CommonDefine.TextData(Localization.Get("PanelPopupTitle_Download", new object[] { string.Empty, info.PatchCurCount, info.PatchMaxCount }), (float)info.PatchCurCount / (float)info.PatchMaxCount)); break;
            // Check updates are accepted but change nothing on screen.
            case ProxyState.Check: break;
		}
	}

	/// <summary>
	/// Always returns false after logging and forwarding the notify.
	/// </summary>
	private bool OnGlobalErrorNotifyHandler(BaseNotify errorNotify)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnGlobalErrorNotifyHandler :: {1}", DateTime.UtcNow.ToLocalTime(), errorNotify.ErrorMessage));
		Utility.SafeInvoke(this.eventGlobalErrorNotifyHandler, errorNotify);
		return false;
	}

    private void OnLog(string message)
    {
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnLog :: {1}", DateTime.UtcNow.ToLocalTime(), message));
		Utility.SafeInvoke(this.eventServerLog, message);
	}

	private void OnSendProtocolBegin( string command )
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnSendProtocolBegin :: {1}", DateTime.UtcNow.ToLocalTime(), command));
		Utility.SafeInvoke(this.eventSendProtocolBegin, command);
	}

	/// <summary>
	/// Unpacks the end data so listeners receive the command and its start and end times as three
	/// separate arguments.
	/// </summary>
	private void OnSendProtocolEnd( SendProtocolEndData data )
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnSendProtocolEnd :: {1}", DateTime.UtcNow.ToLocalTime(), data.command));
		Utility.SafeInvoke(this.eventSendProtocolEnd, data.command, data.startTime, data.endTime);
	}

	private void OnUnHappyNetworkBegin( DateTime startTime )
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnUnHappyNetworkBegin", DateTime.UtcNow.ToLocalTime()));
		Utility.SafeInvoke(this.eventUnHappyNetworkBegin);
	}

	/// <summary>
	/// Forwards only the start and end times of the poor-network period to the end listeners.
	/// </summary>
	private void OnUnHappyNetworkEnd( UnHappyNetworkEndData data )
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnUnHappyNetworkEnd", DateTime.UtcNow.ToLocalTime()));
		Utility.SafeInvoke(this.eventUnHappyNetworkEnd, data.startTime, data.endTime);
	}

	/// <summary>
	/// The minimum client version from the proxy is logged and handed to app-update listeners
	/// unchanged.
	/// </summary>
	private void OnProxyAppUpdate(string minClientVersion)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnProxyAppUpdate : {1}", DateTime.UtcNow.ToLocalTime(), minClientVersion));
		// 앱 업데이트 요청
		Utility.SafeInvoke(this.eventAppUpdate, minClientVersion);
	}

	private void OnProxyCheckTime(ProxyCheckTimeData data)
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnProxyCheckTime : {1}", DateTime.UtcNow.ToLocalTime(), data.Content));
		Utility.SafeInvoke(this.eventProxyCheckTimeData, data);
	}

	/// <summary>
	/// The send timeout and resend mode are set here rather than in the constructor, so they take
	/// effect once the first connection is made.
	/// </summary>
	private void OnFirstConnected()
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnFirstConnected", DateTime.UtcNow.ToLocalTime().ToLocalTime()));

		// SendTimeOut 설정
		this.SetSendTimeOut(30000, 5);
		this.ReSendMode = ReSendModeType.Retry;
	}

	/// <summary>
	/// Only the command is logged; the timeout listener slot receives no arguments.
	/// </summary>
	private void OnSendTimeOut( SendTimeOutData data )
	{
		Singleton<ServerLog>.Instance.WriteServerLog(string.Format("##### {0} : OnSendTimeOut : {1}", DateTime.UtcNow.ToLocalTime(), data.command));
		// SendTimeOut 메시지
		Utility.SafeInvoke(this.eventSendTimeOutEvent);
	}
	#endregion
}
