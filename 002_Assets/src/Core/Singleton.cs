/// <summary>
/// 일반 클래스 싱글톤. Instance 를 처음 부를 때 만든다.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T m_instance = null;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new T();
			}
			return m_instance;
		}
	}

	/// <summary>만들지 않고 있는 것만 돌려준다 (없으면 null).</summary>
	public static T Instance_noneCreate
	{
		get { return m_instance; }
	}

	public static T GetInstance()
	{
		return Instance;
	}
}
