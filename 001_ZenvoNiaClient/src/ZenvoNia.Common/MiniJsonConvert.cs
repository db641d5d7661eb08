using System;
using System.Collections.Generic;
using System.IO;
using ZenvoNia.Client.BaseDatas;

namespace ZenvoNia.Common
{
    public static class MiniJsonConvert
    {
        public static string ToString(this Dictionary<string, object> json, string token, string defaultValue = "")
        {
            if (json.ContainsKey(token) && json[token] != null)
            {
                return json[token].ToString();
            }
            return defaultValue;
        }

        public static Int32 ToInt32(this Dictionary<string, object> json, string token, Int32 defaultValue = 0)
        {
            if (json.ContainsKey(token) && json[token] != null)
            {
                return Convert.ToInt32(json[token]);
            }
            return defaultValue;
        }

        public static Int64 ToInt64(this Dictionary<string, object> json, string token, Int64 defaultValue = 0)
        {
            if (json.ContainsKey(token) && json[token] != null)
            {
                return Convert.ToInt64(json[token]);
            }
            return defaultValue;
        }

        public static double ToDouble(this Dictionary<string, object> json, string token, double defaultValue = 0)
        {
            if (json.ContainsKey(token) && json[token] != null)
            {
                return Convert.ToDouble(json[token]);
            }
            return defaultValue;
        }

        public static void Serialize_BaseRequest(BaseRequest data, ref Dictionary<string, object> json)
        {
        }

        public static void Deserialize_BaseRequest(ref BaseRequest data, Dictionary<string, object> json)
        {
        }

        public static string Serialize_FindServerRequest(FindServerRequest data)
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            json["S"] = data.ServerGroupID;
            json["U"] = data.UID;
            json["ST"] = data.StoreType;
            json["CV"] = data.ClientVersion;
            json["DV"] = data.DataPatchVersion;
            json["DC"] = data.DataPatchMatchCount;
            json["RV"] = data.ResoucrePatchVersion;
            json["RT"] = data.ResoucrePatchUpdateDateTicks;
            json["RC"] = data.ResoucrePatchUpdateDateMatchCount;

            return MiniJSON.Json.Serialize(json);
        }

        public static string Serialize_DataPatchListRequest(DataPatchListRequest data)
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            json["V"] = data.ClientVersion;

            return MiniJSON.Json.Serialize(json);
        }

        public static void Deserialize_DataPatchListNotify(ref DataPatchListNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
                Deserialize_BaseNotify(ref baseNotify, json);

            if (json.ContainsKey("PL") && json["PL"] != null)
            {
                var dictionary = (Dictionary<string, object>)json["PL"];
                data.PatchDatas = new Dictionary<string, int>();
                foreach (var pair in dictionary)
                {
                    data.PatchDatas.Add(pair.Key, Convert.ToInt32(pair.Value));
                }
            }
        }

        public static string Serialize_DataPatchRequest(DataPatchRequest data)
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            if (data.TableNames != null)
            {
                var list = new List<object>();
                foreach (var name in data.TableNames)
                {
                    list.Add(name);
                }
                json["TL"] = list;
            }

            return MiniJSON.Json.Serialize(json);
        }

        public static void Deserialize_DataPatchNotify(ref DataPatchNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data as BaseNotify;
            if (baseNotify != null)
                Deserialize_BaseNotify(ref baseNotify, json);

            if (json.ContainsKey("DL") && json["DL"] != null)
            {
                var list = (List<object>)json["DL"];
                data.Datas = new List<DataPatchData>();
                foreach (var obj in list)
                {
                    var dic = (Dictionary<string, object>)obj;
                    if (dic != null)
                    {
                        var patch = new DataPatchData();
                        if (dic.ContainsKey("N") && dic["N"] != null)
                        {
                            patch.TableName = (string)dic["N"];
                        }
                        
                        if (dic.ContainsKey("V") && dic["V"] != null)
                        {
                            patch.Version = (Int32)dic["V"];
                        }
                        
                        if (dic.ContainsKey("C") && dic["C"] != null)
                        {
                            patch.XmlSerializeData = (string)dic["C"];
                        }
                        
                        data.Datas.Add(patch);
                    }
                }
            }
        }

        public static string Serialize_BaseNotify(BaseNotify data)
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            json["_E"] = data.ErrorCode;
            json["_M"] = data.ErrorMessage;

            return MiniJSON.Json.Serialize(json);
        }

        public static void Serialize_BaseNotify(BaseNotify data, ref Dictionary<string, object> json)
        {
            json["_E"] = data.ErrorCode;
            json["_M"] = data.ErrorMessage;
        }

        public static void Deserialize_BaseNotify(ref BaseNotify data, Dictionary<string, object> json)
        {
            data.ErrorCode = json.ToInt32("_E");
            data.ErrorMessage = json.ToString("_M");
        }

        public static void Deserialize_FindServerNotify(ref FindServerNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data;
            if (baseNotify != null)
                Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("T") && json["T"] != null)
            {
                data.ResultType = (FindServerResultType)json["T"];
            }
            if (json.ContainsKey("M") && json["M"] != null)
            {
                data.MinClientVersion = (string)json["M"];
            }
            if (json.ContainsKey("CS") && json["CS"] != null)
            {
                data.StartTime = Convert.ToDateTime(json["CS"]);
            }
            if (json.ContainsKey("CE") && json["CE"] != null)
            {
                data.EndTime = Convert.ToDateTime(json["CE"]);
            }
            if (json.ContainsKey("CC") && json["CC"] != null)
            {
                data.Content = (string)json["CC"];
            }
            if (json.ContainsKey("RL") && json["RL"] != null)
            {
                var list = (List<object>)json["RL"];
                data.ResourceVersionDatas = new List<VersionData>();
                foreach (var obj in list)
                {
                    var dic = (Dictionary<string, object>)obj;
                    if (dic != null)
                    {
                        VersionData patch = new VersionData();
                        patch.Name = dic.ToString("N");
                        patch.Version = dic.ToInt32("V");
                        patch.UpdateDateTicks = dic.ToInt64("U");
                        patch.Path = dic.ToString("P");
                        patch.Size = dic.ToInt64("S");
                        data.ResourceVersionDatas.Add(patch);
                    }
                }
            }
            if (json.ContainsKey("DL") && json["DL"] != null)
            {
                var list = (List<object>)json["DL"];
                data.DataPatchs = new List<VersionData>();
                foreach (var obj in list)
                {
                    var dic = (Dictionary<string, object>)obj;
                    if (dic != null)
                    {
                        VersionData patch = new VersionData();
                        patch.Name = dic.ToString("N");
                        patch.Version = dic.ToInt32("V");
                        patch.Size = dic.ToInt64("S");
                        data.DataPatchs.Add(patch);
                    }
                }
            }
            if (json.ContainsKey("I") && json["I"] != null)
            {
                data.IP = (string)json["I"];
            }
            if (json.ContainsKey("P") && json["P"] != null)
            {
                data.Port = (Int32)json["P"];
            }
        }

        public static void Deserialize_PrivateConnectedNotify(ref PrivateConnectedNotify data, Dictionary<string, object> json)
        {
            data.compressMode = (bool)json["CM"];
            data.compressMinSize = (Int32)json["CMS"];
            data.encryptMode = (bool)json["EM"];
            data.encryptKey = (string)json["EK-S"];
            data.SessionID = (string)json["SI"];
            data.reConnectionMode = (bool)json["RCM"];
        }

        public static void Deserialize_PrivateRejectNotify(ref PrivateRejectNotify data, Dictionary<string, object> json)
        {
            data.ErrorCode = (Int32)json["_E"];
            data.ErrorMessage = (string)json["_M"];
        }

        public static void Serialize_PrivateConnectedRequest(PrivateConnectedRequest data, ref Dictionary<string, object> json)
        {
            json["EK-C"] = data.EncryptKeyByClient;
            json["RCF"] = data.ReConnectionFlag;
            json["BSI"] = data.BeforeSessionID;
            json["BUID"] = data.BeforeUserID;
            json["BTK"] = data.BeforeToken;
        }

        public static void Serialize_PrivateReConnectionReMainPacketMessage(PrivateReConnectionReMainPacket data, ref Dictionary<string, object> json)
        {
            json["S"] = data.recvIndex;
        }

        public static void Serialize_PrivateRecvPacketSeed(PrivateRecvPacketSeed data, ref Dictionary<string, object> json)
        {
            json["S"] = data.recvIndex;
        }

        public static void Deserialize_PrivateLoginSuccessed(ref PrivateLoginSuccessed data, Dictionary<string, object> json)
        {
            data.UID = Convert.ToInt64(json["U"].ToString());
            data.Token = (string)json["T"];
        }

        public static void Serialize_PacketBody(PacketBody data, ref Dictionary<string, object> json)
        {
            json["N"] = data.Name;
            json["C"] = data.Content;
            json["S"] = data.Seed;
        }

        public static void Deserialize_PacketBody(ref PacketBody data, Dictionary<string, object> json)
        {
            data.Name = (string)json["N"];
            data.Content = (string)json["C"];
            data.Seed = (Int32)json["S"];
        }

        public static void Serialize_Packet(Packet data, ref Dictionary<string, object> json)
        {
            json["O"] = (Int32)data.Option;
            json["B"] = data.BodyString;
        }

        public static void Deserialize_Packet(ref Packet data, Dictionary<string, object> json)
        {
            data.Option = (PacketOption)Convert.ToInt32(json["O"]);
            data.BodyString = (string)json["B"];
        }
    }
}
