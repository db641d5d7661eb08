using System;
using System.Security.Cryptography;
using System.Text;

namespace ZenvoNia.Common
{
    /// <summary>
    /// AES-256 (CBC) : 키 문자열의 SHA256 이 키, 결과는 base64( IV + 암호문 )
    /// </summary>
    public static class Encryptor
    {
        public static string GetRandomEncryptKey()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        }

        public static string Encrypt(string plainText, string key)
        {
            using (var aes = _CreateAes(key))
            {
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] output = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, output, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, output, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(output);
            }
        }

        public static string Decrypt(string cipherText, string key)
        {
            using (var aes = _CreateAes(key))
            {
                byte[] input = Convert.FromBase64String(cipherText);
                int ivSize = aes.BlockSize / 8;
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(input, ivSize, input.Length - ivSize), new ReadOnlySpan<byte>(input, 0, ivSize));
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes _CreateAes(string key)
        {
            var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
