using System;
using System.Collections.Generic;

namespace ZenvoNia.Common
{
    [Flags]
    public enum PacketOption
    {
        None = 0,
        Compress = 1,
        Encrypt = 2,
    }

    public class PacketBody
    {
        public string Name;
        public string Content;
        // 0 : 순서 없는 패킷 (Private), 1 부터 보낸 순서
        public int Seed;
    }

    /// <summary>
    /// WebSocket 으로 오가는 패킷 : { "O" : Option, "B" : BodyString }
    /// BodyString 은 Body 의 json 을 압축 -> 암호화 한 문자열
    /// </summary>
    public class Packet : IComparable<Packet>
    {
        public PacketOption Option;
        public PacketBody Body;
        public string BodyString;

        public int Seed { get { return Body.Seed; } }

        public Packet()
        {
            Body = new PacketBody();
        }

        public Packet(string name, string content, int seed)
        {
            Body = new PacketBody { Name = name, Content = content, Seed = seed };
        }

        public void Serialize(string key, bool isCompress, bool isEncrypt)
        {
            var json = new Dictionary<string, object>();
            MiniJsonConvert.Serialize_PacketBody(Body, ref json);

            Option = PacketOption.None;
            BodyString = MiniJSON.Json.Serialize(json);

            if (isCompress && BodyString.Length >= Global.PacketCompressMinSize)
            {
                BodyString = Compressor.Compress(BodyString);
                Option |= PacketOption.Compress;
            }

            // 키 교환 전 (PrivateConnected) 에는 암호화 하지 않음
            if (isEncrypt && !string.IsNullOrEmpty(key))
            {
                BodyString = Encryptor.Encrypt(BodyString, key);
                Option |= PacketOption.Encrypt;
            }
        }

        public void Deserialize(string key)
        {
            if ((Option & PacketOption.Encrypt) != 0)
                BodyString = Encryptor.Decrypt(BodyString, key);

            if ((Option & PacketOption.Compress) != 0)
                BodyString = Compressor.DeCompress(BodyString);

            Option = PacketOption.None;

            var body = new PacketBody();
            MiniJsonConvert.Deserialize_PacketBody(ref body, (Dictionary<string, object>)MiniJSON.Json.Deserialize(BodyString));
            Body = body;
        }

        public int CompareTo(Packet other)
        {
            return Seed.CompareTo(other.Seed);
        }
    }
}
