/*
 * A client front end that owns the packet event manager and the socket manager, gives them its
 * request and notify handlers, and turns their callbacks into application events. Open(string)
 * builds the socket manager and starts the first connection. The caller must then call Update
 * regularly: it delivers queued events, checks the open deadline, advances the connection state
 * machine and lets the packet manager report send timeouts. Callbacks from network threads never
 * call application handlers directly; each Async method queues an Executor in a locked queue, and
 * Update runs those on the caller's thread.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;
using ZenvoNia.Client.BaseDatas;
using ZenvoNia.Client.ClientStates;

namespace ZenvoNia.Client
{
    #region Notify Data   
    /// <summary>
    /// 통신 시작 and 종료 DataStruct
    /// </summary>
    public class SendProtocolEndData
    {
        /// <summary>
        /// Command plus start and end times for one finished send, delivered through
        /// SendProtocolEndEvent.
        /// </summary>
        public string command;
        public DateTime startTime;
        public DateTime endTime;
    }

    /// <summary>
    /// Start and end of a period that began when a certified connection dropped, as reported by the
    /// socket manager.
    /// </summary>
    public class UnHappyNetworkEndData
    {
        public DateTime startTime;
        public DateTime endTime;
    }

    /// <summary>
    /// 타임 아웃 DataStruct
    /// </summary>
    public class SendTimeOutData
    {
        /// <summary>
        /// ts is the time elapsed since the packet manager's send time when the timeout was
        /// reported; timeOutCount is the running count since the last completed send.
        /// </summary>
        public string command;        
        public TimeSpan ts;
        public int timeOutCount;
    }

    /// <summary>
    /// ProxyCheckTime DataStruct
    /// </summary>
    public class ProxyCheckTimeData
    {
        /// <summary>
        /// The start time, end time and content given to AsyncProxyCheckTime, queued for
        /// ProxyCheckTime.
        /// </summary>
        public DateTime startTime;
        public DateTime endTime;
        public string Content;
    }
    #endregion

    /// <summary>
    /// ZenvoNiaClient
    /// TRequestHandler : 응답패킷을 받아서 처리하기 위한 기능을 담당. ex) 웹서버에서 로그인 응답을 받는다.
    /// TNotidyHandler : Client살에서 받는 통지 패킷을 처리하는 기능을 담당. ex) 챗팅 Client가 받는 다른 유저의 챗팅 메시지.
    /// </summary>
    /// <typeparam name="TRequestHandler"></typeparam>
    /// <typeparam name="TNotifyHandler"></typeparam>
    public abstract class ZenvoNiaClient<TRequestHandler, TNotifyHandler> : IGalnevexWebClient
        where TRequestHandler : BaseRequestHandler, new()
        where TNotifyHandler : BaseNotifyHandler, new()
    {
        private PacketEventManager packetManager;
        private GalnevexSocketManager socketManager;        
        /// <summary>
        /// The send timeout in milliseconds and the number of consecutive timeouts that closes the
        /// client; SetSendTimeOut overwrites both when Open runs.
        /// </summary>
        private volatile int sendTimeOutByMs = 30 * 1000;   // 30sec
        private volatile int maxSendTimeOutCount = 10;      // Default 10..                   
        /// <summary>
        /// In Manual mode a timeout parks the connection in Wait, and it needs a bound
        /// SendTimeOutEvent plus a later ReSend; other modes get no extra handling in _TimeOut.
        /// </summary>
        public volatile ReSendModeType ReSendMode = ReSendModeType.Manual;
        
        /// <summary>
        /// isFirstOpened blocks a second Open(string); isClosed starts true, so Update only drains
        /// the event queue until Open runs.
        /// </summary>
        private volatile bool isFirstOpened = false;
        private volatile bool isClosed = true;
        private GalnevexProxyClient proxyClient;

        #region Connection
        public string Url { get; private set; }

        /// <summary>
        /// Read straight from the socket manager, so it needs the manager created by Open(string).
        /// </summary>
        public string SessionID { get { return socketManager.SessionID; } }
        internal long UID { get; set; }
        internal string Token { get; set; }
        #endregion

        #region Handler
        public TRequestHandler Proxy { get; private set; }
        public TNotifyHandler Stub { get; private set; }
        public object NotifyHandler { get { return Stub; } }
        #endregion

        #region Connecting
        public bool IsConnected { get; private set; }
        private volatile bool isConnecting = false;
        private int openTimeOut = 30 * 1000;        //30sec
        /// <summary>
        /// The deadline is set by Open(string), and Update checks it only while isConnecting is
        /// true.
        /// </summary>
        private DateTime connectionTimeOut = DateTime.Now;
        /// <summary>
        /// Counts consecutive send timeouts; AsyncSendProtocolEnd resets it to 0.
        /// </summary>
        private volatile int sendTimeOutCount = 0;
        #endregion

        private bool isFirstConnected = true;

        /// <summary>
        /// This nested non-generic Action is the type FirstConnectedEvent uses; the fields written
        /// Action&lt;T&gt; still resolve to System.Action&lt;T&gt;, because the arity differs.
        /// </summary>
        public delegate void Action();
        /// <summary>
        /// Returns true when the global handler has dealt with an error notify, which stops the
        /// normal executor from running.
        /// </summary>
        protected delegate bool GlobalErrorNotifyHandler(BaseNotify notify);

        // 통신 연결 후 최초 연결 시도시
        protected Action FirstConnectedEvent = null;
        // 통신 끊킴.
        protected Action<BaseNotify> ClosedEvent = null;
        // 로그 출력
        protected Action<string> LogEvent = null;
        protected Action<Exception> ExceptionEvent = null;        
        // Proxy 응답 오류.
        protected Action<BaseNotify> ProxyServerErrorEvent = null;
        // 재접속 시도를 위한 Proxy Update
        protected Action<GalnevexProxyStateInfo> ProxyStateUpdateEvent = null;
        // 통신 시작시 이벤트.
        protected Action<string> SendProtocolBeginEvent = null;
        // 통신 완료시 이벤트
        protected Action<SendProtocolEndData> SendProtocolEndEvent = null;
        // 특정 에러코드 이벤트(Global)
        protected GlobalErrorNotifyHandler OnGlobalErrorNotifyEvent = null;
        // 통신 오류 체크 이벤트
        protected Action<DateTime> UnHappyNetworkBeginEvent = null;
        protected Action<UnHappyNetworkEndData> UnHappyNetworkEndEvent = null;
        // 패킷전송 Timeout
        protected Action<SendTimeOutData> SendTimeOutEvent = null;
        // LobbyServer의 Proxy파일 버전 체크
        protected Action<string> ProxyAppUpdate = null;
        // Proxy 시간 체크
        protected Action<ProxyCheckTimeData> ProxyCheckTime = null;

        #region Excutor Queue
        /// <summary>
        /// notifyMessages is filled from any thread; out_notifyMessages is the batch that Pops
        /// copies out on each Update.
        /// </summary>
        private Queue<IExecutor> out_notifyMessages;
        private LockObjects<IExecutor> notifyMessages;
        #endregion

        /// <summary>
        /// When true, which is the default, exceptions are queued for Update; when false,
        /// ExceptionEvent runs at once on the reporting thread.
        /// </summary>
        public bool IsAsyncException;

        public ZenvoNiaClient()
        {
            out_notifyMessages = new Queue<IExecutor>();
            notifyMessages = new LockObjects<IExecutor>();

            IsAsyncException = true;

            #region GalnevexDebug AsyncHandler Setting.
            // These handlers are set through the type name, so they are shared by every client;
            // each newly built client routes all library logs and exceptions to itself.
            GalnevexDebug.InfoLogHandler    = AsyncWriteLog;
            GalnevexDebug.DebugLogHandler  = AsyncWriteLog;
            GalnevexDebug.ErrorLogHandler  = AsyncWriteLog;
            GalnevexDebug.ExceptionHandler = AsyncException;
            #endregion

            Proxy = new TRequestHandler();
            Proxy.WebClient = this;
            Stub = new TNotifyHandler();
            Stub.WebClient = this;

            // The packet manager needs the Proxy created above; Init in Open later gives it its
            // socket manager.
            packetManager = new PacketEventManager(this, Proxy);                        
        }

        ~ZenvoNiaClient()
        {
            // The finalizer closes the client only if it was opened and not already closed.
            if (!isClosed)
                Close();
        }

        /// <summary>
        /// Uses socketManager and packetManager, so it works only after Open(string) has built
        /// them; the reconnection limit is twice the timeout limit, so 10 gives 20.
        /// </summary>
        public void SetSendTimeOut(int timeOutByMs, int maxTimeOutCount)
        {
            this.sendTimeOutByMs = timeOutByMs;
            this.maxSendTimeOutCount = maxTimeOutCount;
            this.socketManager.SetReConnectionMaxCount(maxSendTimeOutCount * 2);
            this.packetManager.SetSendTimeOut(sendTimeOutByMs);

            AsyncWriteLog("SetSendTimeOut...( SendTimeOutByMs : {0}, MaxSendTimeOutCount : {1} )"
                , sendTimeOutByMs, maxSendTimeOutCount);
        }

        public void Close()
        {
            Close(new BaseNotify { ErrorCode = 0, ErrorMessage = "Client Closed.." });            
        }

        /// <summary>
        /// The managers are nulled after closing, so a repeated Close skips them but queues
        /// ClosedEvent again; Update drains the queue before its isClosed check, so the event is
        /// still delivered.
        /// </summary>
        public void Close(BaseNotify notify)
        {
            this.AsyncWriteLog("### Close ### {0} : {1}", notify.ErrorCode, notify.ErrorMessage);
            this.isClosed = true;

            if (socketManager != null)
            {
                socketManager.Close();
                socketManager = null;
            }
            
            if (packetManager != null)
            {
                packetManager.Close();
                packetManager = null;
            }

            if (ClosedEvent != null)
                notifyMessages.Add(new Executor<BaseNotify>("Closed", ClosedEvent, notify));            
        }

        /// <summary>
        /// A server rejection closes the client with the server's own code and message.
        /// </summary>
        public void RejectNotify(BaseNotify notify)
        {
            Close(notify);
        }

        /// <summary>
        /// Hands the connection settings to a new proxy client instead of opening a socket
        /// directly.
        /// </summary>
        public void Open(GalnevexProxyConnectionInfo connectionInfo)
        {
            proxyClient = new GalnevexProxyClient(this);
            proxyClient.Start(connectionInfo);
        }

        /// <summary>
        /// A second call reports an exception and returns, even after Close; the socket manager
        /// must exist before packetManager.Init and SetSendTimeOut use it, and entering
        /// FirstConnection comes last because it starts the connection.
        /// </summary>
        public void Open(string url, int openTimeOut = 30 * 1000, int sendTimeOut = 30 * 1000, int maxSendTimeOutCount = 10)
        {
            if (isFirstOpened)
            {
                Exception ex = new Exception("You can open only once.");
                AsyncException(ex);
                return;
            }
            isFirstOpened = true;

            Url = url;
            this.openTimeOut = openTimeOut;

            this.IsConnected = false;
            this.isClosed = false;
            this.AsyncWriteLog("Open...( Url : {0}, OpenTimeOut : {1}, SendTimeOut : {2} )"
                , Url, openTimeOut, sendTimeOut);

            this.isConnecting = true;
            // Example: openTimeOut 30000 sets a deadline 30 s from now; if Certified is not
            // reached by then, the next Update closes with -3.
            connectionTimeOut = DateTime.Now.AddMilliseconds(openTimeOut);
                       
            socketManager = new GalnevexSocketManager(this, packetManager, Proxy, Stub);
            packetManager.Init(socketManager);
            SetSendTimeOut(sendTimeOut, maxSendTimeOutCount);

            socketManager.ChangeState(State.FirstConnection);
        }

        internal void _Update_Check_Connection()
        {
            if (isConnecting && DateTime.Now > connectionTimeOut)
            {
                // 지정된 Timeout시간 초과.
                AsyncWriteLog("Error -- Open Failed... ( Url : {0}, TimeOut ... {1} )", Url, openTimeOut);

                // Open실패.
                BaseNotify notify = new BaseNotify();
                notify.ErrorCode = -3;
                notify.ErrorMessage = "Client Open Failed .. TimeOut";
                Close(notify);
            }
        }

        public void AddExecutor<T>(string command, Action<T> executor, T param)
        {            
            packetManager.AddExecutor(command, executor, param);
        }

        public void Send(string command, object content)
        {            
            packetManager.Send(command, content);
        }

        public void Update()
        {
            // notify 메시지 처리.
            _UpdateNotifyMessage();

            // Closed 상태이면 이하 처리 하지 않음.
            if (isClosed)
                return;

            // The open deadline is checked only until CertifiedSuccessed clears isConnecting.
            if (isConnecting)
                _Update_Check_Connection();
                        
            if (socketManager != null)
                socketManager.StateUpdate();

            if (packetManager != null)
            {
                // packetManager.Update returns true when the pending send has timed out.
                bool timeOut = packetManager.Update();
                if (timeOut)
                    _TimeOut();
            }            
        }

        /// <summary>
        /// Example with the default limit of 10: timeouts 1 to 9 take the mode path, and the 10th
        /// closes with -4. In Manual mode the first one moves to Wait, which drops the socket, and
        /// fires SendTimeOutEvent; while the state is still Wait, later timeouts are only counted.
        /// </summary>
        private void _TimeOut()
        {
            sendTimeOutCount++;
            AsyncWriteLog("### TimeOut ### ----- Mode {0}, Count : {1} / {2}", ReSendMode, sendTimeOutCount, maxSendTimeOutCount);

            if (sendTimeOutCount >= maxSendTimeOutCount)
            {
                BaseNotify notify   = new BaseNotify();
                notify.ErrorCode    = -4;
                notify.ErrorMessage = "Max Send Time Out Count";
                Close(notify);
                return;
            }

            if (ReSendMode == ReSendModeType.Manual)
            {
                if (SendTimeOutEvent == null)
                {
                    var ex = new Exception("SendTimeOutEvent Not Binding..");
                    AsyncException(ex);
                    return;
                }

                if (socketManager.CurState != State.Wait)
                {
                    socketManager.ChangeState(State.Wait);

                    var data  = new SendTimeOutData
                    {
                        command = packetManager.SendCommand,
                        ts = DateTime.Now - packetManager.SendTime,
                        timeOutCount = sendTimeOutCount
                    };

                    SendTimeOutEvent(data);
                }
            }
        }

        /// <summary>
        /// Moves to ReConnectionWait, the same state a socket error leads to; in Manual mode the
        /// application calls this after SendTimeOutEvent.
        /// </summary>
        public void ReSend()
        {
            AsyncWriteLog("### ReSend ### ");            
            socketManager.ChangeState(State.ReConnectionWait);
        }

        /// <summary>
        /// Called by the socket manager on every Certified entry: the first call fires
        /// FirstConnectedEvent, and later calls let packetManager resume after a reconnect;
        /// clearing isConnecting stops the open-deadline check.
        /// </summary>
        public void CertifiedSuccessed()
        {
            if(isFirstConnected)
            {
                isFirstConnected = false;
                AsyncWriteLog("CertifiedSuccessed -- FirstConnected");
                if (FirstConnectedEvent != null)
                    FirstConnectedEvent();
            }
            else
            {                
                AsyncWriteLog("CertifiedSuccessed -- ReConnected");
                packetManager.ReConnection();
            }

            IsConnected = true;
            isConnecting = false;
        }

        /// <summary>
        /// Example: a BaseNotify with ErrorCode -4 goes first to OnGlobalErrorNotifyEvent, and if
        /// that returns true the executor is skipped; for code 0, a non-notify parameter or a false
        /// result, the executor runs as usual.
        /// </summary>
        public void Executor(IExecutor executor)
        {
            bool procResult = false;
            var notifyParam = executor.GetParam() as BaseNotify;
            if (notifyParam != null && notifyParam.ErrorCode != 0
                && OnGlobalErrorNotifyEvent != null)
            {
                if (OnGlobalErrorNotifyEvent(notifyParam))
                {
                    procResult = true;
                }
            }

            if (!procResult)
                executor.Execute();
        }

        public void AsyncWriteLog(string format, params object[] args)
        {
            // The line gets a month-day time stamp with four fractional-second digits and is
            // queued even when LogEvent is unbound.
            string log = string.Format("## WebClient ## " + format, args);
            log = DateTime.Now.ToString("MM-dd HH:mm:ss:ffff") + " ## " + log;
            notifyMessages.Add(new Executor<string>("Log", LogEvent, log));            
        }

        public void AsyncException(Exception ex)
        {
            if(IsAsyncException)
                notifyMessages.Add(new Executor<Exception>("Exception", ExceptionEvent, ex));
            else
            {
                if (ExceptionEvent != null)
                    ExceptionEvent(ex);
            }
        }

        public void AsyncProxyError(BaseNotify notify)
        {
            notifyMessages.Add(new Executor<BaseNotify>("ProxyError", ProxyServerErrorEvent, notify));
        }

        public void AsyncProxyStateUpdate(GalnevexProxyStateInfo info)
        {
            notifyMessages.Add(new Executor<GalnevexProxyStateInfo>("ProxyStateUpdate", ProxyStateUpdateEvent, info));
        }

        public void AsyncSendProtocolBegin(string command)
        {
            notifyMessages.Add(new Executor<string>("SendProtocolBegin", SendProtocolBeginEvent, command));
        }
        
        public void AsyncSendProtocolEnd(SendProtocolEndData data)
        {
            // A completed send resets the timeout count, so only timeouts with no success between
            // them reach the close limit.
            sendTimeOutCount = 0;
            notifyMessages.Add(new Executor<SendProtocolEndData>("SendProtocolEnd", SendProtocolEndEvent, data));
        }

        public void AsyncUnHappyNetworkBegin(DateTime beginTime)
        {
            notifyMessages.Add(new Executor<DateTime>("UnHappyNetworkBegin", UnHappyNetworkBeginEvent, beginTime));
        }

        public void AsyncUnHappyNetworkEnd(DateTime beginTime, DateTime endTime)
        {
            var data        = new UnHappyNetworkEndData();
            data.startTime  = beginTime;
            data.endTime    = endTime;

            notifyMessages.Add(new Executor<UnHappyNetworkEndData>("UnHappyNetworkEnd", UnHappyNetworkEndEvent, data));
        }
        
        /// <summary>
        /// LobbyServer에서 FileUpdate 버전 체크 후 버전이 틀리면 앱 버전 체크.
        /// </summary>
        /// <param name="minClientVersion"></param>
        public void AsyncProxyAppUpdate(string minClientVersion)
        {
            notifyMessages.Add(new Executor<string>("ProxyAppUpdate", ProxyAppUpdate, minClientVersion));
        }

        public void AsyncProxyCheckTime(DateTime startTime, DateTime endTime, string content)
        {
            var data = new ProxyCheckTimeData
            {
                startTime = startTime,
                endTime = endTime,
                Content = content
            };

            notifyMessages.Add(new Executor<ProxyCheckTimeData>("ProxyCheckTime", ProxyCheckTime, data));
        }

        /// <summary>
        /// Notify Message Execute -- Update마다 모든 메시지 처리 ++ Internal로 생성
        /// </summary>
        internal void _UpdateNotifyMessage()
        {
            // Pops copies the queued executors into the local batch, which is then run in queue
            // order on the calling thread and cleared for the next Update.
            notifyMessages.Pops(out_notifyMessages);
            if(out_notifyMessages.Count > 0)
            {
                foreach(var fn in out_notifyMessages)
                {
                    fn.Execute();
                }
                out_notifyMessages.Clear();
            }
        }
    }
}
