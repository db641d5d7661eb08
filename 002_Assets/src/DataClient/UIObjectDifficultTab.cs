/*
 * Shows one difficulty tab's state: unlocked, playable for a fee, or locked. It also swaps between
 * its selected and unselected visuals. SetActivate stores the two flags that the properties
 * report.
 */
using UnityEngine;

public class UIObjectDifficultTab : MonoBehaviour
{
	public GameObject goCash;

	public UISprite sprCashType;

	public UILabel labelCashCount;

	public GameObject goSelectObject;

	public GameObject goUnSelectObject;

	[SerializeField]
	private GameObject goLock;

	private bool m_bActivated;

	private bool m_bPlayableUsingCash;

	public bool IsPlayable
	{
		get
		{
			// A tab is playable when it is unlocked or when it can be played for a fee.
			return this.m_bActivated || this.m_bPlayableUsingCash;
		}
	}

	public bool IsPlayableCash
	{
		get
		{
			return this.m_bPlayableUsingCash;
		}
	}

	public bool IsActive
	{
		get
		{
			return this.m_bActivated;
		}
	}

	public void SetActivate(bool isActive, bool isPlayableUsingCash, int musicKey)
	{
		this.m_bActivated = isActive;
		this.m_bPlayableUsingCash = isPlayableUsingCash;
		if (this.goCash != null)
		{
			// The price is shown only for a locked tab that allows paid play. For example,
			// isActive false with cash true shows the price and hides the lock.
			this.goCash.SetActive(!isActive && isPlayableUsingCash);
		}
		if (this.sprCashType != null)
		{
			// The currency icon and the "x{n}" amount are looked up from the music key even when
			// the price is hidden.
			this.sprCashType.spriteName = CommonDefine.USE_MONEY_TYPE[MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoneyType(musicKey)];
		}
		if (this.labelCashCount != null)
		{
			this.labelCashCount.text = string.Format("x{0}", MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoney(musicKey));
		}
		// The lock shows only when the tab is neither unlocked nor payable.
		this.goLock.SetActive(!(isActive || isPlayableUsingCash));
	}

	public void SelectObject()
	{
		this.goSelectObject.SetActive(true);
		this.goUnSelectObject.SetActive(false);
	}

	public void UnSelectObject()
	{
		this.goSelectObject.SetActive(false);
		this.goUnSelectObject.SetActive(true);
	}
}
