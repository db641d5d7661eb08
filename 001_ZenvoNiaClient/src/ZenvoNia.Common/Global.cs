namespace ZenvoNia.Common
{
    /// <summary>
    /// 패킷 설정 (PrivateConnectedNotify 로 서버가 정함) 과 Proxy(http) 기본 암호화
    /// </summary>
    public static class Global
    {
        private const string kDefaultEncryptKey = "ZenvoNia.Proxy.DefaultKey";

        public static bool IsPacketCompress = false;
        public static bool IsPacketEncrypt = false;
        public static int PacketCompressMinSize = 0;

        public static string DefaultEncryptNCompress(string message)
        {
            return Encryptor.Encrypt(Compressor.Compress(message), kDefaultEncryptKey);
        }

        public static string DefaultDecryptNDeCompress(string message)
        {
            return Compressor.DeCompress(Encryptor.Decrypt(message, kDefaultEncryptKey));
        }
    }
}
