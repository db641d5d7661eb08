using System.Collections.Generic;
using ZenvoNia.Common;

namespace ZenvoNia.Client
{
    public abstract class BaseRequestHandler
    {
        public IGalnevexWebClient WebClient { get; set; }

        public virtual string SerializeObject(object target)
        {
            switch (target.GetType().Name)
            {
                case "PrivateConnectedRequest":
                    {
                        var param = new Dictionary<string, object>();
                        MiniJsonConvert.Serialize_PrivateConnectedRequest(target as PrivateConnectedRequest, ref param);
                        return MiniJSON.Json.Serialize(param);
                    }
                case "PrivateClose":
                    {
                        var param = new Dictionary<string, object>();
                        return MiniJSON.Json.Serialize(param);
                    }

                case "PrivateRecvPacketSeed":
                    {
                        var param = new Dictionary<string, object>();
                        MiniJsonConvert.Serialize_PrivateRecvPacketSeed(target as PrivateRecvPacketSeed, ref param);
                        return MiniJSON.Json.Serialize(param);
                    }

                case "PrivateReConnectionReMainPacket":
                    {
                        var param = new Dictionary<string, object>();
                        MiniJsonConvert.Serialize_PrivateReConnectionReMainPacketMessage(target as PrivateReConnectionReMainPacket, ref param);
                        return MiniJSON.Json.Serialize(param);
                    }
            }

            return null;
        }
    }
}
