using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 서버 연결 기록: 한 줄씩 로그와 기기의 ServerLog.txt 에 남긴다.
/// </summary>
public class ServerLog
{
	private string m_path = Path.Combine(Application.persistentDataPath, "ServerLog.txt");

	public void WriteServerLog(string log)
	{
		Debug.Log(log);

		// 소켓 스레드에서도 불린다
		lock (this)
		{
			File.AppendAllText(m_path, log + Environment.NewLine);
		}
	}
}
