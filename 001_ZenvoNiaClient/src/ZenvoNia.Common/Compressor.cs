using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ZenvoNia.Common
{
    /// <summary>
    /// 문자열 압축 : base64( Deflate( UTF8 ) )
    /// </summary>
    public static class Compressor
    {
        public static string Compress(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(output, CompressionLevel.Optimal))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    deflate.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DeCompress(string compressed)
        {
            using (var input = new MemoryStream(Convert.FromBase64String(compressed)))
            using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
            using (var reader = new StreamReader(deflate, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
