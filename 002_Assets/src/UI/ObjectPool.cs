using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// originalObject 를 poolCount 만큼 미리 만들어 두고 차례로 돌려 쓴다.
/// isActiveOff 이면 만든 객체를 꺼 둔다(쓰는 쪽이 켠다).
/// </summary>
public class ObjectPool : MonoBehaviourObject
{
	public GameObject originalObject;
	public int poolCount = 100;
	public bool isActiveOff = true;

	private List<GameObject> m_listObject = new List<GameObject>();
	private int m_index = -1;

	void Awake()
	{
		originalObject.SetActive(false);

		for (int i = 0; i < poolCount; i++)
		{
			GameObject g = (GameObject)Object.Instantiate(originalObject);
			Utility.SetParentSaveChildLocalTranform(_transform, g.transform);
			m_listObject.Add(g);
		}
	}

	void Start()
	{
		for (int i = 0; i < m_listObject.Count; i++)
		{
			m_listObject[i].SetActive(isActiveOff == false);
		}
	}

	public MonoBehaviourObject GetNoteObject()
	{
		return NextObject().GetComponent<MonoBehaviourObject>();
	}

	public CoolbombObject GetCoolObject()
	{
		return NextObject().GetComponent<CoolbombObject>();
	}

	GameObject NextObject()
	{
		m_index = (m_index + 1) % m_listObject.Count;
		return m_listObject[m_index];
	}
}
