/*
 * Gates a button behind an account level. SetData stores the required level, and CheckUnlock
 * compares it with AccountManager.Instance.Level. CheckUnlock shows objLock while the level is too
 * low and passes the combined unlocked-and-enabled state to the UIObjectOnOff. SetEnable, Refresh
 * and the level-up event (subscribed only while the component is enabled) all rerun the same
 * check, so the lock follows both the caller's wish and level changes.
 */
using UnityEngine;

public class UIObjectOnOffUserLock : MonoBehaviour
{
	[SerializeField]
	private UIObjectOnOff scriptBtnOnOff;
	[SerializeField]
	private GameObject objLock;

	private GameObject m_objSelf;
	private int m_unlocklevel;
	private GameObject m_objBtn;

	private bool m_isActivated = true;
	private bool m_isEnabled = true;

	private GameObject SelfObj
	{
		get
		{
			return m_objSelf == null ? gameObject : m_objSelf;
		}
	}

	public GameObject BtnObj
	{
		get
		{
			if (scriptBtnOnOff != null)
			{
				return m_objBtn == null ? scriptBtnOnOff.gameObject : m_objBtn;
			}

			return gameObject;
		}
	}

	public bool IsActivated
	{
		get { return m_isActivated; }
	}

	public int UnlockLevel
	{
		get { return m_unlocklevel; }
	}

	private void Awake()
	{
		m_objSelf = gameObject;
		m_objBtn = scriptBtnOnOff != null ? scriptBtnOnOff.gameObject : null;
	}

	private void OnEnable()
	{
		AccountManager.Instance.eventLevelUp += OnLevelChange;
	}

	private void OnDisable()
	{
		AccountManager.Instance.eventLevelUp -= OnLevelChange;
	}

	public void SetData(int unlock_level)
	{
		m_unlocklevel = unlock_level;
		CheckUnlock();
	}

	public void SetEnable(bool enable)
	{
		m_isEnabled = enable;
		CheckUnlock();
	}

	public void SetActive(bool is_active)
	{
		SelfObj.SetActive(is_active);
	}

	public void Refresh()
	{
		CheckUnlock();
	}

	private void CheckUnlock()
	{
		// Example: a required level of 5 with account level 4 gives false, and level 5 or above
		// gives true; the default of 0 unlocks for any level of zero or more.
		m_isActivated = m_unlocklevel <= AccountManager.Instance.Level;

		if (objLock != null)
		{
			objLock.SetActive(!m_isActivated);
		}

		if (scriptBtnOnOff != null)
		{
			// The button is on only when the level check passes and the caller has not disabled it
			// through SetEnable.
			scriptBtnOnOff.SetEnable(m_isActivated && m_isEnabled);
		}
	}

	private void OnLevelChange()
	{
		CheckUnlock();
	}
}
