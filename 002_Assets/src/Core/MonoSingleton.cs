using UnityEngine;

/// <summary>
/// MonoBehaviour 싱글톤. 씬에 있는 컴포넌트를 찾고, 없으면 T 이름의 GameObject 를 만들어 붙인다.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance = null;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(T)) as T;
				if (m_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					m_instance = go.AddComponent<T>();
				}
			}
			return m_instance;
		}
	}

	/// <summary>찾기만 하고 만들지 않는다 (없으면 null).</summary>
	public static T Instance_noneCreate
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(T)) as T;
			}
			return m_instance;
		}
	}

	public static T GetInstance()
	{
		return Instance;
	}

	private void Awake()
	{
		if (m_instance == null)
		{
			m_instance = this as T;
		}
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}
}
