/*
 * Base view for a daily reward item: SetData shows the item and Clear hides it. The game object is
 * cached lazily, so both methods also work when called before Unity has run Awake.
 */
using BaseCommon;
using UnityEngine;

public class UIObjectDailyItemBase : MonoBehaviour
{
	private bool m_isAwake;

	private GameObject objSelf;

	private void Awake()
	{
		this.Awaken();
	}

	/// <summary>
	/// Guarded by m_isAwake, so the object reference is cached only once no matter which entry
	/// point runs first.
	/// </summary>
	private void Awaken()
	{
		if (this.m_isAwake)
		{
			return;
		}
		this.m_isAwake = true;
		this.objSelf = base.gameObject;
	}

	public virtual void SetData(BaseMonthlyreward data)
	{
		this.Awaken();
		this.objSelf.SetActive(true);
	}

	public virtual void Clear()
	{
		this.Awaken();
		this.objSelf.SetActive(false);
	}
}
