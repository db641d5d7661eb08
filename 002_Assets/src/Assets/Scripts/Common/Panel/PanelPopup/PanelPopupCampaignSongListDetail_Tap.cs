/*
 * One act tab with two buttons that TapPlay and TapClear swap between. The normal button reports
 * its act key and act number through eventActSelect, while the highlighted one ignores clicks.
 */
using UnityEngine;

public class PanelPopupCampaignSongListDetail_Tap : MonoBehaviour
{
	public GameObject				btnACT;
	public GameObject				btnActive;

	public UILabel					labelActTapName;
	public UILabel					labelActActiveTapName;

	public System.Action<int, int>	eventActSelect;

	public int						m_actKey;
	private int						m_TapCout;

	void Awake()
	{
		UIEventListener.Get(this.btnACT).onClick 		= OnClickFunction;
		UIEventListener.Get(this.btnActive).onClick 	= OnClickFunction;

	}

	public void SetData(int actCount)
	{
		// The act number also becomes the object name and the text of both labels.
		this.m_TapCout					= actCount;
		this.gameObject.name 			= this.m_TapCout.ToString();

		this.labelActTapName.text	= Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", actCount);
		this.labelActActiveTapName.text = Localization.Get("PanelPopupCampaignSongListDetail_Tap_name", actCount);
		
	}

	void OnClickFunction(GameObject go)
	{
		if(go == this.btnACT)
		{
			// The key passed along is whatever the list panel last assigned through SetActKey.
			Utility.SafeInvoke(this.eventActSelect, this.m_actKey, this.m_TapCout);
		}
	}

	public void TapPlay()
	{
		this.btnACT.gameObject.SetActive(false);
		this.btnActive.gameObject.SetActive(true);
	}

	/// <summary>
	/// True restores the normal look, and false hides the whole tab.
	/// </summary>
	public void TapClear(bool isActive)
	{
		if(isActive)
		{
		this.btnACT.gameObject.SetActive(true);
		this.btnActive.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	public int SetActKey
	{
		get
		{
			return this.m_actKey;
		}
		set
		{
			this.m_actKey = value;
		}
	}

	public int GetTapCount
	{
		get
		{
			return this.m_TapCout;
		}
	}

}
