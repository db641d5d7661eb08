using System;
using System.Security.Cryptography;
using System.Text;

namespace BraveRix
{
	/// <summary>
	/// 패턴, 로컬라이즈, 푸시 서버 데이터의 암호화: AES(CBC, PKCS7), 프로젝트 고정 키, Base64 문자열.
	/// </summary>
	public static class TS_APIEncryptor
	{
		static readonly byte[] KEY = Encoding.ASCII.GetBytes("BraveRix_TS_API_Encryptor_Key_32");
		static readonly byte[] IV = Encoding.ASCII.GetBytes("BraveRix_TS_IV16");

		public static string Encrypt(string text)
		{
			using (Aes aes = Create())
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] data = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}

		public static string Decrypt(string text)
		{
			using (Aes aes = Create())
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				byte[] data = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}

		static Aes Create()
		{
			Aes aes = Aes.Create();
			aes.Key = KEY;
			aes.IV = IV;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}
	}
}
