using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    internal abstract class ExecutorBase<T> : IExecutor
    {
        protected string command;

        public Type Type => typeof(T);
        public string Command => command;

        public abstract void Execute();
        public abstract object GetParam();
    }

    internal class Executor<T> : ExecutorBase<T>
    {
        private Action<T> action;
        private T param;

        public Executor(string _command, Action<T> _action, T _param)
        {
            command = _command;
            param = _param;

            List<Delegate> codes = new List<Delegate>();
            var list = _action.GetInvocationList();
            foreach(var del in list)
            {
                if(codes.Exists(x => x.Equals(del)))
                {
                    _action -= del as Action<T>;
                    var e = new Exception(string.Format("Error : Action Exist !!! -- Method : {0}", del.Method.Name));
                    GalnevexDebug.Throw(e);
                }
                else
                {
                    codes.Add(del);
                }
            }

            action = _action;
        }

        public override void Execute()
        {
            var list = action.GetInvocationList();
            foreach (var del in list)
            {
                try
                {
                    del.Method.Invoke(del.Target, new object[] { param });
                }
                catch(Exception e)
                {
                    GalnevexDebug.Throw(e);
                }
            }
        }

        public override object GetParam()
        {
            return param;
        }
    }
}
