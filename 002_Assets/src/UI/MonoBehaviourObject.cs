using UnityEngine;

/// <summary>
/// gameObject 와 transform 을 한 번만 얻어 두고 쓰는 MonoBehaviour.
/// </summary>
public class MonoBehaviourObject : MonoBehaviour
{
	GameObject m_gameObject;
	Transform m_transform;

	public GameObject _gameObject
	{
		get
		{
			if (m_gameObject == null)
			{
				m_gameObject = gameObject;
			}
			return m_gameObject;
		}
	}

	public Transform _transform
	{
		get
		{
			if (m_transform == null)
			{
				m_transform = transform;
			}
			return m_transform;
		}
	}

	public bool _activeSelf
	{
		get { return _gameObject.activeSelf; }
	}

	public Vector3 _position
	{
		get { return _transform.position; }
		set { _transform.position = value; }
	}

	public Vector3 _localPosition
	{
		get { return _transform.localPosition; }
		set { _transform.localPosition = value; }
	}

	public Quaternion _localRotation
	{
		get { return _transform.localRotation; }
		set { _transform.localRotation = value; }
	}

	public Vector3 _localScale
	{
		get { return _transform.localScale; }
		set { _transform.localScale = value; }
	}

	public void SetActive(bool value)
	{
		_gameObject.SetActive(value);
	}
}
