namespace ZenvoNia.Client.BaseDatas
{
    public class VersionData
    {
        public string Name = "";
        public int Version;
        public string Path = "";
        public long Size;
        public long UpdateDateTicks;
        public volatile int CurDownSize = 0;
    }

    public class LastVersionInfo
    {
        public int Version;
        public int Count;
        public long UpdateDateTicks;
    }
}
