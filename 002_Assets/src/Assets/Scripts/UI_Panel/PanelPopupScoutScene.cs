/*
 * Shows the popup after a scout pull. It loads the character image, hands the character and exp
 * count to the stat panel, and on a button press closes and raises eventResult. A newly gained
 * character can only be dismissed with the close button, which also clears its new-character flag
 * in LocalData.
 */
using UnityEngine;
using System;
using BaseCommon;
public class PanelPopupScoutScene : UIPopupPanel
{
	[SerializeField]
	private GameObject						btnClose;
	[SerializeField]
	private GameObject						btnSkip;
	[SerializeField]
	private UIObjectImageFromAsset			scriptImage;
	[SerializeField]
	private PanelPopupScoutSceneStat		statSet;
	public Action							eventResult;
	private bool							IsNew			= false;
	private int 							m_characterId;
	private void Awake()
	{
		UIEventListener.Get(btnClose).onClick	= OnClickFunction;
		UIEventListener.Get(btnSkip).onClick	= OnClickFunction;
	}
	
	public void SetData(AccountGameCharacter accountGameCharacter, bool is_new_gain , int expCount = 10)
	{
		IsNew = is_new_gain;
		statSet.SetData(accountGameCharacter, IsNew, expCount);
		scriptImage.LoadImage(accountGameCharacter.CharacterAssetImage);
		m_characterId = accountGameCharacter.CharacterId;
	}
	/// <summary>
	/// The image and id are set first. If the account has no such character, the method returns
	/// before the stat panel or IsNew are touched.
	/// </summary>
	public void RewardSetData(BaseCharacter baseCharacter, int expCount)
	{
		scriptImage.LoadImage(baseCharacter.Asset);
		m_characterId = baseCharacter.Id;
		AccountGameCharacter accountGameCharacter;
		if (!Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharId(baseCharacter.Id, false, out accountGameCharacter))
		{
			return;
		}
		
		//Check Newly cha
		IsNew		= Singleton<LocalData>.Instance.IsNewGachaChar(accountGameCharacter.CharacterId);
		statSet.SetData(accountGameCharacter, IsNew, expCount);
	}
	private void OnClickFunction(GameObject go)
 	{
		if( go == btnClose )
		{
			Out();
			Singleton<LocalData>.Instance.ClearGachaNewCharFlag(m_characterId);
			Utility.SafeInvoke(eventResult);
		}
		else if( go == btnSkip )
		{
			if( IsNew ) return;
			Out();
			Utility.SafeInvoke(eventResult);
		}
	}
}
