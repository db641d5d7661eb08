using System;
using ZenvoNia.Common;

namespace ZenvoNia.Client.ClientStates
{
    public abstract class StateManager : IStateManager
    {
        private BaseState oldState;
        private BaseState curState;
        private volatile State changeState;
        private DateTime changeStateTime;
        private int reConnectionCount;
        private int reConnectionMaxCount = 30;

        public State OldState => oldState.CurState;
        public State CurState => curState.CurState;

        public bool IsConnected => curState.IsConnected();

        protected abstract void OnLeaveState(BaseState leaveState);
        protected abstract void OnEnterState(BaseState enterState);

        public void SetReConnectionMaxCount(int count)
        {
            reConnectionMaxCount = count;
        }

        public StateManager()
        {
            oldState = new NoneState();
            curState = new NoneState();
            changeState = State.None;

            reConnectionCount = 0;
        }

        public void StateUpdate()
        {
            _ChangeState();
            curState.Update();
        }

        #region Change

        private bool _ChangeState()
        {
            if (changeState == State.None)
            {
                return true;
            }

            var requestedState = changeState;
            BaseState newState = null;
            switch (changeState)
            {
                case State.Wait:
                    {
                        newState = new WaitState(this);
                        break;
                    }
                case State.FirstConnection:
                    {
                        newState = new FirstConnectionState(this);
                        break;
                    }
                case State.Connected:
                    {
                        newState = new ConnectedState(this);
                        break;
                    }
                case State.Certified:
                    {
                        reConnectionCount = 0;
                        newState = new CertifiedState(this);
                        break;
                    }
                case State.Closing:
                    {
                        newState = new ClosingState(this);
                        break;
                    }
                case State.ReConnectionWait:
                    {
                        if(reConnectionCount > reConnectionMaxCount)
                        {
                            newState = new ClosingState(this);
                        }
                        else
                        {
                            newState = new ReConnectionWaitState(this, reConnectionCount++);
                        }
                        break;
                    }
                case State.Closed:
                    {
                        newState = new ClosedState(this);
                        break;
                    }
                case State.ReConnection:
                    {
                        newState = new ReConnectionState(this);
                        break;
                    }
            }

            changeState = State.None;
            if (newState == null)
            {
                GalnevexDebug.DebugFormat("ChangeState Create Failed.. {0}", requestedState);
                return false;
            }

            if (!newState.IsChangeState(curState))
            {
                return false;
            }

            oldState = curState;
            OnLeaveState(oldState);

            curState = newState;
            changeStateTime = DateTime.Now;
            GalnevexDebug.DebugFormat("Change State : {0} -> {1}", oldState.CurState, curState.CurState);

            OnEnterState(curState);

            return true;
        }

        public void ChangeState(State _changeState)
        {
            if (changeState == State.Closed)
            {
                return;
            }
            changeState = _changeState;
        }

        #endregion
    }
}
