// Stand-in for the company library's BraveRix.TS_APIEncryptor, which turns the text the game exchanges with its servers
// and stores in its patch files (pattern files, localization, push API messages) into cipher text and back.
// The format here: Base64 of AES-128-CBC (PKCS7) over the UTF-8 text, with key and IV taken from SHA-256 of KeyPhrase.
// The server stand-in and the data files use Encrypt to write what the client reads with Decrypt.
using System;
using System.Security.Cryptography;
using System.Text;

namespace BraveRix
{
	public static class TS_APIEncryptor
	{
		public const string KeyPhrase = "TS_APIEncryptor";

		public static string Encrypt(string text)
		{
			using (Aes aes = CreateAes())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string Decrypt(string text)
		{
			using (Aes aes = CreateAes())
			{
				byte[] cipher = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}

		private static Aes CreateAes()
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(KeyPhrase));
			Aes aes = Aes.Create();
			aes.Key = hash.AsSpan(0, 16).ToArray();
			aes.IV = hash.AsSpan(16, 16).ToArray();
			return aes;
		}
	}
}
