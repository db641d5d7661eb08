// Stand-in for the game's proxy web server (FindServer.aspx, DataPatch.aspx): the base data tables are the plain
// XML files of 002_Assets/Tables (XmlList.xml lists each table with its version), patched to a client whose
// versions are older, then the address of the WebSocket game server (this same port).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ZenvoNia.Client.BaseDatas;
using ZenvoNia.Common;

namespace GameServer
{
	public class ProxyPages
	{
		private readonly string m_TablePath;
		private readonly int m_Port;
		private readonly List<VersionData> m_Tables = new List<VersionData>();

		/// <summary>
		/// 이보다 낮은 버전 (CV) 의 클라이언트에는 앱 업데이트 (null : 모든 버전 접속)
		/// </summary>
		public string MinClientVersion;

		public ProxyPages(string tablePath, int port)
		{
			m_TablePath = tablePath;
			m_Port = port;
			string listFile = Path.Combine(tablePath, "XmlList.xml");
			if (!File.Exists(listFile))
				return;
			var list = new XmlDocument();
			list.Load(listFile);
			foreach (XmlElement e in list.GetElementsByTagName("VersionData"))
			{
				var table = new VersionData { Name = e.GetAttribute("Name"), Version = Convert.ToInt32(e.GetAttribute("Version")) };
				table.Size = Encoding.UTF8.GetByteCount(_ReadTable(table.Name));
				m_Tables.Add(table);
			}
		}

		/// <summary>
		/// 요청 (Global.DefaultEncryptNCompress 된 json) 에 응답 (같은 형식)
		/// </summary>
		public string Answer(string page, string body)
		{
			var request = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Global.DefaultDecryptNDeCompress(body));
			var notify = page == "/FindServer.aspx" ? _FindServer(request) : _DataPatch(request);
			return Global.DefaultEncryptNCompress(MiniJSON.Json.Serialize(notify));
		}

		/// <summary>
		/// 서버의 테이블을 읽은 DataManager (계정이 설정값, 보상 표를 읽음)
		/// </summary>
		public BaseCommon.DataManager LoadDataManager()
		{
			var manager = new BaseCommon.DataManager(m_TablePath);
			foreach (var table in m_Tables)
			{
				using (var reader = XmlReader.Create(new StringReader(_ReadTable(table.Name))))
				{
					manager.OnLoadData(table, reader);
				}
			}
			return manager;
		}

		/// <summary>
		/// 점검 안내 (null : 점검 없음) : 있으면 FindServer 가 Close 로 답함 (점검 시각 CheckStart ~ CheckEnd)
		/// </summary>
		public string CheckContent;
		public DateTime CheckStart;
		public DateTime CheckEnd;

		private Dictionary<string, object> _FindServer(Dictionary<string, object> request)
		{
			if (CheckContent != null)
				return new Dictionary<string, object> { { "_E", 0 }, { "T", (int)FindServerResultType.Close }, { "CS", CheckStart.ToString("o") }, { "CE", CheckEnd.ToString("o") }, { "CC", CheckContent } };

			// 클라이언트는 가장 높은 버전 (DV) 과 그 버전인 테이블 수 (DC) 를 보냄
			int lastVersion = m_Tables.Count > 0 ? m_Tables.Max(x => x.Version) : 0;
			int lastCount = m_Tables.Count(x => x.Version == lastVersion);
			int clientVersion = request.ToInt32("DV");
			var notify = new Dictionary<string, object>();
			notify["_E"] = 0;
			if (MinClientVersion != null && new Version(request.ToString("CV", "0")) < new Version(MinClientVersion))
			{
				notify["T"] = (int)FindServerResultType.AppUpdate;
				notify["M"] = MinClientVersion;
			}
			else if (clientVersion < lastVersion || (clientVersion == lastVersion && request.ToInt32("DC") < lastCount))
			{
				notify["T"] = (int)FindServerResultType.DataPatch;
				notify["DL"] = m_Tables.Select(x => (object)new Dictionary<string, object> { { "N", x.Name }, { "V", x.Version }, { "S", x.Size } }).ToList();
			}
			else
			{
				notify["T"] = (int)FindServerResultType.Server;
				notify["I"] = "127.0.0.1";
				notify["P"] = m_Port;
			}
			return notify;
		}

		private Dictionary<string, object> _DataPatch(Dictionary<string, object> request)
		{
			var datas = new List<object>();
			foreach (object name in (List<object>)request["TL"])
			{
				var table = m_Tables.Find(x => x.Name == (string)name);
				if (table == null)
					return new Dictionary<string, object> { { "_E", -1 }, { "_M", "Unknown table " + name } };
				datas.Add(new Dictionary<string, object> { { "N", table.Name }, { "V", table.Version }, { "C", Compressor.Compress(_ReadTable(table.Name)) } });
			}
			return new Dictionary<string, object> { { "_E", 0 }, { "DL", datas } };
		}

		private string _ReadTable(string name)
		{
			// the tables name the server's address with the port the data was written for: this server's port
			return File.ReadAllText(Path.Combine(m_TablePath, name + ".xml"), Encoding.UTF8).Replace("127.0.0.1:18080", "127.0.0.1:" + m_Port);
		}
	}
}
