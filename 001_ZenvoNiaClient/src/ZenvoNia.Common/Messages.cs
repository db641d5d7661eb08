using System;
using System.Collections.Generic;
using ZenvoNia.Client.BaseDatas;

namespace ZenvoNia.Common
{
    /// <summary>
    /// 모든 요청 패킷의 기본 클래스
    /// </summary>
    public class BaseRequest
    {
    }

    /// <summary>
    /// 모든 응답 패킷의 기본 클래스 (ErrorCode 0 = 성공)
    /// </summary>
    public class BaseNotify
    {
        public int ErrorCode;
        public string ErrorMessage;
    }

    /// <summary>
    /// 프로토콜 안에서 쓰이는 데이터 클래스 표시
    /// </summary>
    public class ProtocolMemberAttribute : Attribute
    {
    }

    public class LogEventArgs : EventArgs
    {
        public string Log { get; private set; }

        public LogEventArgs(string log)
        {
            Log = log;
        }
    }

    #region Proxy (FindServer.aspx, DataPatch.aspx)
    public enum FindServerResultType
    {
        Server = 0,
        AppUpdate = 1,
        Close = 2,
        ResourcePatch = 3,
        DataPatch = 4,
    }

    public class FindServerRequest : BaseRequest
    {
        public Int32 ServerGroupID;
        public Int64 UID;
        public string StoreType;
        public string ClientVersion;
        public int DataPatchVersion;
        public int DataPatchMatchCount;
        public int ResoucrePatchVersion;
        public long ResoucrePatchUpdateDateTicks;
        public int ResoucrePatchUpdateDateMatchCount;
    }

    public class FindServerNotify : BaseNotify
    {
        public FindServerResultType ResultType;
        public string MinClientVersion;
        // 점검 시간 (FindServerResultType.Close)
        public DateTime StartTime;
        public DateTime EndTime;
        public string Content;
        public List<VersionData> ResourceVersionDatas = new List<VersionData>();
        public List<VersionData> DataPatchs = new List<VersionData>();
        // 접속할 서버 (FindServerResultType.Server)
        public string IP;
        public Int32 Port;
    }

    public class DataPatchListRequest : BaseRequest
    {
        public string ClientVersion;
    }

    public class DataPatchListNotify : BaseNotify
    {
        public Dictionary<string, int> PatchDatas;
    }

    public class DataPatchRequest : BaseRequest
    {
        public List<string> TableNames;
    }

    public class DataPatchNotify : BaseNotify
    {
        public List<DataPatchData> Datas = new List<DataPatchData>();
    }

    public class DataPatchData
    {
        public string TableName;
        public int Version;
        // Compressor.Compress 된 table xml
        public string XmlSerializeData;
    }
    #endregion

    #region Private (WebSocket 연결 처리)
    public class PrivateConnectedRequest
    {
        public string EncryptKeyByClient;
        public bool ReConnectionFlag;
        public string BeforeSessionID;
        public long BeforeUserID;
        public string BeforeToken;
    }

    public class PrivateConnectedNotify
    {
        public bool compressMode;
        public int compressMinSize;
        public bool encryptMode;
        // EncryptKeyByClient 로 암호화된 서버 키
        public string encryptKey;
        public string SessionID;
        public bool reConnectionMode;
    }

    public class PrivateRejectNotify : BaseNotify
    {
    }

    public class PrivateLoginSuccessed
    {
        public long UID;
        public string Token;
    }

    /// <summary>
    /// 이미 처리된 요청을 다시 보냈을 때 서버가 알려줌
    /// </summary>
    public class PrivateAlreadyPacket
    {
    }

    /// <summary>
    /// 재접속 후 받은 패킷 수를 알려 나머지를 다시 받음
    /// </summary>
    public class PrivateReConnectionReMainPacket
    {
        public int recvIndex;
    }

    /// <summary>
    /// 받은 패킷 수 확인 (10개 마다)
    /// </summary>
    public class PrivateRecvPacketSeed
    {
        public int recvIndex;
    }

    public class PrivateClose
    {
    }
    #endregion
}
