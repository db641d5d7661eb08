/*
 * Shows a level-lock marker for some feature. SetData stores the required level, writes the label
 * and calls CheckUnlock. CheckUnlock hides this object and shows objUnlock once the account level
 * reaches that value. While enabled, it re-checks on every account level-up event.
 */
using UnityEngine;

public class UIObjectUserLock : MonoBehaviour
{
	[SerializeField]
	private UILabel labelLevel;
	public GameObject objUnlock;

	private GameObject m_objSelf;
	private GameObject SelfObj
	{
		get
		{
			return m_objSelf == null ? gameObject : m_objSelf;
		}
	}

	private int m_unlocklevel;

	void Awake()
	{
		m_objSelf = gameObject;
	}

	void OnEnable()
	{
		Singleton<AccountManager>.Instance.eventLevelUp += OnLevelChange;
	}
	
	void OnDisable()
	{
		Singleton<AccountManager>.Instance.eventLevelUp -= OnLevelChange;
	}

	public void SetData(int unlock_level)
	{
		m_unlocklevel = unlock_level;

		// The value 999 shows the LockMaxTitle text instead of the level text.
		if(unlock_level == 999)
		{
			labelLevel.text = Localization.Get("LockMaxTitle");
		}
		else
		{
			labelLevel.text = Localization.Get("PanelPopupModeSelect_UserLevel", unlock_level);
		}

		CheckUnlock();
	}

	private void CheckUnlock()
	{
		// Unlocked when the required level is less than or equal to the account level. For
		// example, with a required level of 10 and an account level of 10, this object is hidden
		// and objUnlock is shown. Hiding this object also runs OnDisable, which stops further
		// level-up checks until it is enabled again.
		bool isUnlock = m_unlocklevel <= Singleton<AccountManager>.Instance.Level;
		
		SelfObj.SetActive(!isUnlock);
		objUnlock.SetActive(isUnlock);
	}

	private void OnLevelChange()
	{
		CheckUnlock();
	}
}
