using System;
using System.Xml.Serialization;
using ZenvoNia.Common;

namespace ZenvoNia.Client.BaseDatas
{
    public class ResourceManager : BaseVersionManager
    {
        public ResourceManager(string path) : base(path, "ResourceList.xts")
        {
        }

        public void DataPatch(VersionData updateVersion)
        {
            this.VersionDataUpdate(updateVersion);
        }

        public override LastVersionInfo GetLastVersion()
        {
            var anser = new LastVersionInfo();
            anser.Count = 0;
            anser.UpdateDateTicks = DateTime.UtcNow.AddYears(-100).Ticks;
            foreach (var data in VersionDatas)
            {
                if (anser.UpdateDateTicks < data.UpdateDateTicks)
                {
                    anser.UpdateDateTicks = data.UpdateDateTicks;
                }
            }

            foreach (var data in VersionDatas)
            {
                if (anser.UpdateDateTicks == data.UpdateDateTicks)
                {
                    anser.Count++;
                }
            }

            return anser;
        }
    }
}
