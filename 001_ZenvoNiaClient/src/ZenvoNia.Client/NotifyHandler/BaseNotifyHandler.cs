using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public abstract class BaseNotifyHandler
    {
        public IGalnevexWebClient WebClient;

        public abstract void OnSessionSetting(GalnevexJsonWebSocket webSocket);
        public abstract bool AddEvent<T>(string name, Action<T> addEvent);
        public abstract bool RemoveEvent(string name, object removeEvent);

        public virtual object DeserializeObject(string json, Type type)
        {
            Dictionary<string, object> param = (Dictionary<string, object>)MiniJSON.Json.Deserialize(json);

            switch (type.Name)
            {
                case "PrivateConnectedNotify":
                    {
                        var target = new PrivateConnectedNotify();
                        MiniJsonConvert.Deserialize_PrivateConnectedNotify(ref target, param);
                        return target;
                    }
                case "PrivateLoginSuccessed":
                    {
                        var target = new PrivateLoginSuccessed();
                        MiniJsonConvert.Deserialize_PrivateLoginSuccessed(ref target, param);
                        return target;
                    }
                case "PrivateRejectNotify":
                    {
                        var target = new PrivateRejectNotify();
                        MiniJsonConvert.Deserialize_PrivateRejectNotify(ref target, param);
                        return target;
                    }
                case "PrivateAlreadyPacket":
                    {
                        var target = new PrivateAlreadyPacket();
                        return target;
                    }
            }
            return null;
        }
    }
}
