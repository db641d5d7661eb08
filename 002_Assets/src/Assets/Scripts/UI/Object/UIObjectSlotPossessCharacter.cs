/*
 * Shows one owned character as a reusable scroll-view cell, with its thumbnail or a gray
 * thumbnail, level, grade, attribute, and markers for equipped, alarm, recommended, new and
 * selected. UpdateData checks the cell data, takes its recommend callback and passes the character
 * to SetData. SetData stores the character and its serial, and the getters and the click handler
 * later read them. A click with a positive serial raises eventSlotPossessCharacter with -1 and
 * that serial, then clears the character's new flag; otherwise it raises the recommend callback
 * with 1 and the character id.
 */
using UnityEngine;
using System;

public class UIObjectSlotPossessCharacter : UIReuseScrollViewCell
{
	[SerializeField]
	private UITexture textureImage;
	[SerializeField]
	private UITexture textureGrayImage;
	[SerializeField]
	private UISprite spriteGrade;
	[SerializeField]
	private UISprite spriteGradeBack;
	[SerializeField]
	private UILabel labelLevel;
	[SerializeField]
	private UISprite spriteAttr;
	[SerializeField]
	private GameObject objJoinState;
	[SerializeField]
	private GameObject objAlarm;
	[SerializeField]
	private GameObject objSelected;
	[SerializeField]
	private GameObject objRecommendBadge;
    [SerializeField]
    private GameObject objNewFlag;
    [SerializeField]
    private GameObject objAllObject;

	/// <summary>
	/// Raised on click as (-1, serial), and only when the stored serial is positive.
	/// </summary>
	public Action<int, long> eventSlotPossessCharacter;
	public Action<long> eventGetCharacter;
    // 캐릭터 프로필을 보여달라는 callback
    public Action<AccountGameCharacter> eventProfileSelect;
	/// <summary>
	/// UpdateData replaces this with the callback carried by the cell data. A click raises it as
	/// (1, CharacterId) when the serial is zero or less.
	/// </summary>
	public Action<int, int> eventSlotRecommendPossessCharacter;
	/// <summary>
	/// Assigned only when UpdateData accepts the data. Rejected data returns before this
	/// assignment, so the previous cell data stays.
	/// </summary>
	PanelPopupTeam.CharacterCellData m_CharData = null;

	/// <summary>
	/// Copied from the character in SetData and reset to 0 by Clear. Whether it is positive decides
	/// which callback a click raises.
	/// </summary>
	long m_characterSrl;
	private bool m_IsEquip;
	AccountGameCharacter m_accoutcharacter;

    public PanelPopupTeam.CharacterCellData GetCharData { get { return m_CharData; } }

	void Awake()
	{
		// Binds the click on this cell's own object. OnClickFunction also ignores any sender other
		// than this object.
		UIEventListener.Get(this.gameObject).onClick = OnClickFunction;
	}

	public override void UpdateData (IReuseCellData celldata)
	{
		PanelPopupTeam.CharacterCellData charData = celldata as PanelPopupTeam.CharacterCellData;
        
		// Null data, a null character or CharacterId -1 hides all slot content. The stored fields
		// keep their old values.
		if (charData == null || charData.char_data == null || charData.char_data.CharacterId == -1)
		{
			objAllObject.SetActive(false);
			return;
		}

		m_CharData = charData;

		eventSlotRecommendPossessCharacter = charData.eventSlotRecommendPossessCharacter;
		SetData(m_CharData.char_data, m_CharData._is_equiped);
		// Must run after SetData, because SetData shows the normal texture and hides the gray one
		// again.
		if (!m_CharData.char_data.IsActive) SetTexttureGray(m_CharData.char_data.BaseCharacterData.Icon);
	}
	/// <summary>
	/// Drops both callbacks, the stored character and the textures, and zeroes the serial.
	/// </summary>
	public void Clear()
	{
		eventSlotPossessCharacter = null;
		eventSlotRecommendPossessCharacter = null;

		m_accoutcharacter = null;
		textureImage.mainTexture = null;
		if (textureGrayImage != null)
			textureGrayImage.mainTexture = null;
		m_characterSrl = 0;
	}
	/// <summary>
	/// Null or id -1 hides the content and returns early. Otherwise this fills every visual part
	/// from the character and stores it for the getters and the click handler.
	/// </summary>
	public void SetData(AccountGameCharacter accoutcharacter, bool is_equiped)
	{
		if (accoutcharacter == null || accoutcharacter.CharacterId == -1)
		{
			if (objAllObject != null)
				objAllObject.SetActive(false);
			return;
		}

		m_accoutcharacter = accoutcharacter;

		if (objAllObject != null)
			objAllObject.SetActive(true);

		if (textureGrayImage != null)
			textureGrayImage.gameObject.SetActive(false);

		textureImage.gameObject.SetActive(true);
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accoutcharacter.BaseCharacterData.Icon);
		labelLevel.text = Localization.Get("NumberLevel", accoutcharacter.Level);
		// Inactive characters hide the grade, grade back and attribute sprites. UpdateData then
		// swaps in the gray thumbnail.
		if (accoutcharacter.IsActive)
		{
			spriteGrade.gameObject.SetActive(true);
			// The front icon is indexed by the character's GradeLevel, and the back sprite by its
			// base data's GradeMax, so the two can show different grades.
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[accoutcharacter.GradeLevel];
			spriteGrade.MakePixelPerfect();
			
			spriteGradeBack.gameObject.SetActive(true);
			spriteGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[accoutcharacter.BaseCharacterData.GradeMax];
			spriteGradeBack.MakePixelPerfect();
			
			if (accoutcharacter.Attribute != CommonDefine.AddEquipType.None)
			{
                spriteAttr.gameObject.SetActive(true);
                // The attribute value goes through GetAttributeImageIndex before indexing the
                // small icon table. None hides the sprite.
                spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(accoutcharacter.Attribute)];
            }
			else
			{
				spriteAttr.gameObject.SetActive(false);
			}
		}
		else
		{
			spriteGrade.gameObject.SetActive(false);
			spriteGradeBack.gameObject.SetActive(false);
			spriteAttr.gameObject.SetActive(false);
		}

		if (objRecommendBadge != null)
		{
			objRecommendBadge.SetActive(accoutcharacter.IsRecommend);
		}

		// Stored for the IsEquip getter. IsJoinState later changes only the marker, not this
		// value.
		m_IsEquip = is_equiped;
		objJoinState.SetActive(is_equiped);
		objAlarm.SetActive(accoutcharacter.IsActionPossible);

		m_characterSrl = m_accoutcharacter.CharacterSrl;

        if (objNewFlag != null)
        {
            // The new flag comes from LocalData by character id, and OnClickFunction clears it.
            objNewFlag.SetActive(Singleton<LocalData>.Instance.IsNewChar(m_accoutcharacter.CharacterId));
        }
    }
	public void IsJoinState(bool isJoin)
	{
		objJoinState.SetActive(isJoin);
	}
	public void SetSelected(bool is_selected)
	{
		objSelected.SetActive(is_selected);
	}
	/// <summary>
	/// Hides the normal texture and loads the thumbnail for the given icon name into the gray
	/// texture. Unlike SetData, this does not null-check textureGrayImage.
	/// </summary>
	public void SetTexttureGray(string imageIcon)
	{
		textureImage.gameObject.SetActive(false);

		textureGrayImage.gameObject.SetActive(true);
		textureGrayImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(imageIcon);
	}
	/// <summary>
	/// This getter and GetStarPoint and IsRecommend read the stored character, so they need SetData
	/// to have accepted one first.
	/// </summary>
	public int GetGreadeLevel
	{
		get
		{
			return m_accoutcharacter.GradeLevel;
		}
	}
	public int GetStarPoint
	{
		get
		{
			return m_accoutcharacter.StarPoint;
		}
	}
	public long GetCharacterSrl
	{
		get
		{
			return m_characterSrl;
		}
	}
	public bool IsRecommend
	{
		get
		{
			return m_accoutcharacter.IsRecommend;
		}
	}
	public bool IsEquip
	{
		get
		{
			return m_IsEquip;
		}
	}

	void OnClickFunction(GameObject go)
	{
		if(go == this.gameObject)
		{
            // A positive serial marks an owned character. Any other value routes the click to the
            // recommend callback with the character id.
            if (m_characterSrl > 0)
			{
				Utility.SafeInvoke(eventSlotPossessCharacter, -1, m_characterSrl);
				// 캐릭터 뉴 플래그 삭제
				Singleton<LocalData>.Instance.ClearNewCharFlag(m_accoutcharacter.CharacterId);
            }
            else
			{
				Utility.SafeInvoke(eventSlotRecommendPossessCharacter, 1, m_accoutcharacter.CharacterId);
			}
		}
	}
}
