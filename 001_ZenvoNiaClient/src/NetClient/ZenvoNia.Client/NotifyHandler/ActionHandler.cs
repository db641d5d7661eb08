/*
 * Registers callbacks with the client's notify handler under a name taken from each delegate's
 * method name, and remembers them so Release can unregister them later. A failed registration is
 * reported through the client's AsyncException rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace ZenvoNia.Client
{
    /// <summary>
    ///  액션 핸들러
    /// </summary>
    public class ActionHandler : IActionHandler
    {
        protected List<ActionData> actions;
        protected BaseNotifyHandler notifyHandler;
        protected IGalnevexWebClient client;

        public ActionHandler(IGalnevexWebClient _client)
        {
            client = _client;
            notifyHandler = _client.NotifyHandler as BaseNotifyHandler;
            actions = new List<ActionData>();
        }

        /// <summary>
        /// 액션 추가
        /// </summary>
        public void Add<T>(Action<T> action)
        {
            // The event name is the method name with a leading "On" removed, so a handler method
            // OnLogin registers under "Login".
            string methodName = action.Method.Name;
            string tempName = methodName.Substring(0, 2);
            if ("On" == tempName)
            {                
                methodName = methodName.Remove(0, 2);
            }
            var actionData = new ActionData(methodName, action);
            AddEvent<T>(actionData);
        }

        /// <summary>
        /// 이벤트 데이터 등록
        /// </summary>
        protected void AddEvent<T>(ActionData data)
        {
            // The entry is kept even when registration fails, so Release also tries to remove it.
            actions.Add(data);
            if (!notifyHandler.AddEvent<T>(data.Name, data.Object as Action<T>))
            {
                var exception = new Exception(string.Format("{0} -- Found Not Event Handler .... ", data.Name));
                client.AsyncException(exception);
            }
        }

        public void Release()
        {
            foreach (var data in actions)
                notifyHandler.RemoveEvent(data.Name, data.Object);
        }
    }
}
