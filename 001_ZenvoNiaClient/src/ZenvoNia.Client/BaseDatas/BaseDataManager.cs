using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ZenvoNia.Common;

namespace ZenvoNia.Client.BaseDatas
{
    public class BaseDataManager : BaseVersionManager
    {
        public BaseDataManager(string path) : base(path, "XmlList.xts")
        {
        }

        public void DataPatch(VersionData updateVersion, string xmlSerializeData)
        {
            var fileName = _GetDataFilePath(updateVersion.Name);
            Xts.XmlToXts(xmlSerializeData, fileName);
            using (var reader = XmlReader.Create(new StringReader(xmlSerializeData)))
            {
                this.OnLoadData(updateVersion, reader);
            }
            this.VersionDataUpdate(updateVersion);
        }

        public override LastVersionInfo GetLastVersion()
        {
            var anser = new LastVersionInfo();
            anser.Count = 0;
            anser.Version = 0;
            foreach (var data in VersionDatas)
            {
                if (anser.Version < data.Version)
                {
                    anser.Version = data.Version;
                }
            }

            foreach (var data in VersionDatas)
            {
                if (anser.Version == data.Version)
                {
                    anser.Count++;
                }
            }

            return anser;
        }

        public void LoadDatas()
        {
            if (VersionDatas != null && VersionDatas.Count > 0)
            {
                foreach (var data in VersionDatas)
                {
                    try
                    {
                        var path = _GetDataFilePath(data.Name);
                        using (XmlReader reader = Xts.XtsToXmlReader(path))
                        {
                            OnLoadData(data, reader);
                        }
                    }
                    catch (Exception e)
                    {
                        GalnevexDebug.Throw(e);
                    }
                }
            }
            IsLoaded = true;
        }

        public virtual void OnLoadData(VersionData versionData, XmlReader reader)
        {
        }

        private string _GetDataFilePath(string name)
        {
            var fileName = Path + name.ToLower() + ".xts";
            var baseFullPath = System.IO.Path.GetFullPath(Path);
            var fullPath = System.IO.Path.GetFullPath(fileName);
            if (!fullPath.StartsWith(baseFullPath, StringComparison.Ordinal))
            {
                throw new InvalidDataException(string.Format("Invalid data name : {0}", name));
            }
            return fileName;
        }
    }
}
