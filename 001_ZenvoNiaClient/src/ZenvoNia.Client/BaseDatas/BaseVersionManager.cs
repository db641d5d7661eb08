using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ZenvoNia.Common;

namespace ZenvoNia.Client.BaseDatas
{
    public abstract class BaseVersionManager
    {
        public string Path { get; private set; }

        public string ListFileName { get; private set; }

        public List<VersionData> VersionDatas { get; private set; }

        public bool IsLoaded { get; protected set; }

        public BaseVersionManager(string path, string listFileName)
        {
            if (path.EndsWith("/"))
            {
                this.Path = path;
            }
            else
            {
                this.Path = path + "/";
            }

            this.ListFileName = listFileName;
            this.IsLoaded = false;
            this.VersionDatas = new List<VersionData>();
            _LoadVersionInfos();
        }
        
        private void _LoadVersionInfos()
        {
            var fileName = Path + ListFileName;

            try
            {
                if (File.Exists(fileName))
                {
                    using (XmlReader reader = Xts.XtsToXmlReader(fileName))
                    {
                        VersionDatas = new List<VersionData>();
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "VersionData")
                                {
                                    var versionInfo = new VersionData();
                                    
                                    if (reader.MoveToAttribute("Name"))
                                    {
                                        versionInfo.Name = reader.GetAttribute("Name");
                                    }

                                    if (reader.MoveToAttribute("Version"))
                                    {
                                        versionInfo.Version = Convert.ToInt32(reader.GetAttribute("Version"));
                                    }

                                    if (reader.MoveToAttribute("Size"))
                                    {
                                        versionInfo.Size = Convert.ToInt64(reader.GetAttribute("Size"));
                                    }

                                    if (reader.MoveToAttribute("Path"))
                                    {
                                        versionInfo.Path = reader.GetAttribute("Path");
                                    }

                                    if (reader.MoveToAttribute("UpdateDateTicks"))
                                    {
                                        versionInfo.UpdateDateTicks = Convert.ToInt64(reader.GetAttribute("UpdateDateTicks"));
                                    }

                                    VersionDatas.Add(versionInfo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GalnevexDebug.Throw(e);
            }
        }

        private void _WriteVersionInfos()
        {
            try
            {
                var fileName = Path + ListFileName;
                StringBuilder sb = new StringBuilder();
                var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
                using (var writer = XmlWriter.Create(sb, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("VersionDatas");
                    foreach (var version in VersionDatas)
                    {
                        writer.WriteStartElement("VersionData");
                        writer.WriteAttributeString("Name", version.Name);
                        writer.WriteAttributeString("Version", version.Version.ToString());
                        writer.WriteAttributeString("Size", version.Size.ToString());
                        writer.WriteAttributeString("Path", version.Path.ToString());
                        writer.WriteAttributeString("UpdateDateTicks", version.UpdateDateTicks.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteEndDocument();
                    writer.Flush();
                    Xts.XmlToXts(sb.ToString(), fileName);
                }
            }
            catch (Exception e)
            {
                GalnevexDebug.Throw(e);
                GalnevexDebug.DebugFormat("_WriteVersionInfos -- Excetion {0}-{1}", e.Message, e.StackTrace);
            }
        }

        protected void VersionDataUpdate(VersionData updateData)
        {
            try
            {
                if (!VersionDatas.Exists(x => x.Name == updateData.Name))
                {
                    VersionDatas.Add(updateData);
                }
                else
                {
                    var find = VersionDatas.Find(x => x.Name == updateData.Name);
                    find.Version = updateData.Version;
                    find.Size = updateData.Size;
                    find.Path = updateData.Path;
                    find.UpdateDateTicks = updateData.UpdateDateTicks;
                }

                _WriteVersionInfos();
            }
            catch (Exception e)
            {
                GalnevexDebug.Throw(e);
            }
        }

        public abstract LastVersionInfo GetLastVersion();
    }
}
