using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace ZenvoNia.Common
{
    /// <summary>
    /// 테이블 파일(.xts) : GZip 으로 압축한 xml (gzip -dc 로 볼 수 있음)
    /// </summary>
    public static class Xts
    {
        public static void XmlToXts(string xml, string fileName)
        {
            using (var file = File.Create(fileName))
            using (var gzip = new GZipStream(file, CompressionLevel.Optimal))
            {
                byte[] data = Encoding.UTF8.GetBytes(xml);
                gzip.Write(data, 0, data.Length);
            }
        }

        public static XmlReader XtsToXmlReader(string fileName)
        {
            var gzip = new GZipStream(File.OpenRead(fileName), CompressionMode.Decompress);
            return XmlReader.Create(gzip, new XmlReaderSettings { CloseInput = true });
        }
    }
}
