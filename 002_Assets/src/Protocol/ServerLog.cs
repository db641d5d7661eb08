using UnityEngine;

/// <summary>
/// 서버 통신 기록: RWebSocketClient 가 연결, 오류, 송수신 이벤트를 한 줄씩 남긴다
/// </summary>
public class ServerLog : Singleton<ServerLog>
{
	public void WriteServerLog(string log)
	{
		Debug.Log(log);
	}
}
