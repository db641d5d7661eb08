using System;
using ZenvoNia.Common;

namespace ZenvoNia.Client.ClientStates
{
    public enum State
    {
        None,
        FirstConnection,
        ReConnection,
        ReConnectionWait,
        Connected,
        Sending,
        WaitingResponse,
        Wait,
        Certified,
        SocketError,
        Closing,
        Closed,
    }

    public abstract class BaseState
    {
        private volatile State state;
        private DateTime changedTime = DateTime.Now;

        protected IStateManager stateManager;
        protected abstract bool _IsChangeState(BaseState beforeState);

        public BaseState(IStateManager _stateManager, State _state, DateTime _changedTime)
        {
            state = _state;
            changedTime = _changedTime;
            stateManager = _stateManager;
        }

        public State CurState => state;
        public DateTime ChangedTime => changedTime;

        public virtual bool IsConnected()
        {
            return false;
        }

        public virtual void Update()
        {
        }

        public bool IsChangeState(BaseState beforeState)
        {
            if (_IsChangeState(beforeState))
            {
                GalnevexDebug.DebugFormat("Change State Check Successed.. ( {0} -> {1} )", beforeState.CurState.ToString(), this.CurState.ToString());
                return true;
            }
            else
            {
                GalnevexDebug.DebugFormat("Change State Check Failed.. ( {0} -> {1} )", beforeState.CurState.ToString(), this.CurState.ToString());
                return false;
            }
        }
    }

    public class ClosedState : BaseState
    {
        public ClosedState(IStateManager _stateManager) : base(_stateManager, State.Closed, DateTime.Now)
        {
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            return true;
        }
    }

    public class ClosingState : BaseState
    {
        public ClosingState(IStateManager _stateManager) : base(_stateManager, State.Closing, DateTime.Now)
        {
        }

        public override bool IsConnected()
        {
            return true;
        }

        public override void Update()
        {
            if ((DateTime.Now - ChangedTime).Seconds > 1)
            {
                stateManager.ChangeState(State.Closed);
            }
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            return true;
        }
    }

    public class CertifiedState : BaseState
    {
        public CertifiedState(IStateManager _stateManager) : base(_stateManager, State.Certified, DateTime.Now)
        {
        }

        public override bool IsConnected()
        {
            return true;
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            return beforeState.CurState == State.Connected;
        }
    }

    public class WaitState : BaseState
    {
        public WaitState(IStateManager _stateManager) : base(_stateManager, State.Wait, DateTime.Now)
        {
        }

        public override bool IsConnected()
        {
            return true;
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            switch (beforeState.CurState)
            {
                case State.FirstConnection:
                case State.ReConnection:
                case State.ReConnectionWait:
                case State.Connected:
                case State.Certified:
                    return true;

                default:
                    return false;
            }
        }
    }

    public class ConnectedState : BaseState
    {
        private bool reConnection;

        public ConnectedState(IStateManager _stateManager) : base(_stateManager, State.Connected, DateTime.Now)
        {
        }

        public override bool IsConnected()
        {
            return false;
        }

        public bool IsReConnection => reConnection;

        protected override bool _IsChangeState(BaseState beforeState)
        {
            switch (beforeState.CurState)
            {
                case State.FirstConnection:
                    {
                        reConnection = false;
                        return true;
                    }
                case State.ReConnection:
                case State.ReConnectionWait:
                    {
                        reConnection = true;
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }
    }

    public class ReConnectionWaitState : BaseState
    {
        private int waitDelayBySec = 1;
        private const int maxWaitDelayBySec = 15;

        public ReConnectionWaitState(IStateManager _stateManager, int reConnectionCount) : base(_stateManager, State.ReConnectionWait, DateTime.Now)
        {
            waitDelayBySec = Math.Min(maxWaitDelayBySec, 1 + reConnectionCount);
        }

        public override void Update()
        {
            if ((DateTime.Now - ChangedTime).Seconds > waitDelayBySec)
            {
                stateManager.ChangeState(State.ReConnection);
            }
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            var beforeStateValue = beforeState.CurState;
            if (beforeStateValue == State.None || beforeStateValue == State.Closed)
            {
                return false;
            }
            return true;
        }
    }

    public class ReConnectionState : BaseState
    {
        public ReConnectionState(IStateManager _stateManager) : base(_stateManager, State.ReConnection, DateTime.Now)
        {
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            var beforeStateValue = beforeState.CurState;
            if (beforeStateValue == State.None || beforeStateValue == State.Closed)
            {
                return false;
            }
            return true;
        }
    }

    public class FirstConnectionState : BaseState
    {
        public FirstConnectionState(IStateManager _stateManager) : base(_stateManager, State.FirstConnection, DateTime.Now)
        {
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            return beforeState.CurState == State.None;
        }
    }

    public class NoneState : BaseState
    {
        public NoneState() : base(null, State.None, DateTime.Now)
        {
        }

        protected override bool _IsChangeState(BaseState beforeState)
        {
            return true;
        }
    }
}
