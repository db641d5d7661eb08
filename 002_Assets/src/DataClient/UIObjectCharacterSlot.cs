/*
 * Draws one reusable character cell in the team popup's scroll view and routes clicks on it to the
 * callbacks carried in its cell data. The scroll view passes cell data in through UpdateData,
 * which stores it, registers this slot against it and either hides the cell or fills it through
 * ObjectSetting. The read-only properties and OnClickFunction all read the stored m_CharData, so
 * they are valid only after UpdateData has run. Owned and unowned characters are drawn
 * differently: unowned ones get a gray thumbnail, a soul gauge and a get button.
 */
using UnityEngine;

public class UIObjectCharacterSlot : UIReuseScrollViewCell
{
	[SerializeField]
	private UITexture textureCharacter;

	[SerializeField]
	private UITexture textureCharacterGray;

	[SerializeField]
	private UISprite sprGrade;

	[SerializeField]
	private UISprite sprGradeBack;

	[SerializeField]
	private UISprite sprAttr;

	[SerializeField]
	private UISprite sprSoulGauge;

	[SerializeField]
	private UILabel labelLevel;

	[SerializeField]
	private UILabel labelPieceNum;

	[SerializeField]
	private GameObject objJoinState;

	[SerializeField]
	private GameObject objAlarm;

	[SerializeField]
	private GameObject objRecommendBadge;

	[SerializeField]
	private GameObject objNewFlag;

	[SerializeField]
	private GameObject objSelected;

	[SerializeField]
	private GameObject objAllObject;

	[SerializeField]
	private GameObject objActive;

	[SerializeField]
	private GameObject objNoActive;

	[SerializeField]
	private GameObject btnGet;

	/// <summary>
	/// Set only by UpdateData. A char_data that is null or has CharacterId -1 marks an empty cell.
	/// </summary>
	private PanelPopupTeam.CharacterCellData m_CharData;

	public PanelPopupTeam.CharacterCellData GetCharData
	{
		get
		{
			return this.m_CharData;
		}
	}

	public int CharacterId
	{
		get
		{
			return this.m_CharData.char_data.CharacterId;
		}
	}

	public int GradeLevel
	{
		get
		{
			return this.m_CharData.char_data.GradeLevel;
		}
	}

	public int StarPoint
	{
		get
		{
			return this.m_CharData.char_data.StarPoint;
		}
	}

	public long CharacterSrl
	{
		get
		{
			return this.m_CharData.char_data.CharacterSrl;
		}
	}

	public bool IsRecommend
	{
		get
		{
			return this.m_CharData.char_data.IsRecommend;
		}
	}

	public bool IsEquip
	{
		get
		{
			return this.m_CharData._is_equiped;
		}
	}

	/// <summary>
	/// The cell itself and the get button share one handler, which tells them apart by the sender
	/// object.
	/// </summary>
	private void Awake()
	{
		UIEventListener uIEventListener = UIEventListener.Get(base.gameObject);
		uIEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener uIEventListener2 = UIEventListener.Get(this.btnGet);
		uIEventListener2.onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
	}

	public override void UpdateData(IReuseCellData celldata)
	{
		this.m_CharData = (PanelPopupTeam.CharacterCellData)celldata;
		// Registration happens before the empty check, so empty cells are registered with their
		// data too.
		PanelPopupTeam.CharacterCellData.RegisterSlotObj(this.m_CharData, this);
		if (this.m_CharData.char_data == null || this.m_CharData.char_data.CharacterId == -1)
		{
			// Empty cells are hidden, and their collider is disabled so they cannot be clicked.
			this.ObjectOnOff(false);
		}
		else
		{
			this.ObjectOnOff(true);
			this.ObjectSetting();
		}
	}

	public void IsJoinState(bool isJoin)
	{
		this.objJoinState.SetActive(isJoin);
	}

	public void SetTexttureGray(string imageIcon)
	{
		this.textureCharacter.gameObject.SetActive(false);
		this.textureCharacterGray.gameObject.SetActive(true);
		this.textureCharacterGray.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(imageIcon);
	}

	public void SetEquipChange(bool is_Equip)
	{
		// Empty placeholder cells, whose CharacterId is -1, keep their equip flag unchanged.
		if (this.m_CharData.char_data.CharacterId != -1)
		{
			this.m_CharData._is_equiped = is_Equip;
			this.objJoinState.SetActive(this.m_CharData._is_equiped);
		}
	}

	public void SetSelected(bool isSelect)
	{
		if (this.objSelected != null)
		{
			this.objSelected.SetActive(isSelect);
		}
	}

	private void ObjectSetting()
	{
		// Fills every widget from char_data. The grade shadow always uses the base GradeMax, while
		// the current-grade source, the thumbnail texture and the soul widgets depend on IsActive.
		this.labelLevel.text = Localization.Get("NumberLevel", new object[]
		{
			this.m_CharData.char_data.Level
		});
		this.objActive.SetActive(this.m_CharData.char_data.IsActive);
		this.objNoActive.SetActive(!this.m_CharData.char_data.IsActive);
		this.sprGradeBack.gameObject.SetActive(true);
		this.sprGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[this.m_CharData.char_data.BaseCharacterData.GradeMax];
		this.sprGradeBack.MakePixelPerfect();
		if (this.m_CharData.char_data.IsActive)
		{
			this.textureCharacter.gameObject.SetActive(true);
			this.textureCharacterGray.gameObject.SetActive(false);
			this.textureCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(this.m_CharData.char_data.BaseCharacterData.Icon);
			this.sprGrade.gameObject.SetActive(true);
			this.sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[this.m_CharData.char_data.GradeLevel];
			this.sprGrade.MakePixelPerfect();
			if (this.m_CharData.char_data.Attribute != CommonDefine.AttributeName.none)
			{
				this.sprAttr.gameObject.SetActive(true);
				this.sprAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[(int)CommonDefine.GetAttributeImageIndex(this.m_CharData.char_data.Attribute)];
			}
			else
			{
				this.sprAttr.gameObject.SetActive(false);
			}
		}
		else
		{
			this.textureCharacter.gameObject.SetActive(false);
			this.textureCharacterGray.gameObject.SetActive(true);
			this.textureCharacterGray.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(this.m_CharData.char_data.BaseCharacterData.Icon);
			this.sprGrade.gameObject.SetActive(true);
			this.sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[this.m_CharData.char_data.BaseCharacterData.GradeMin];
			this.sprGrade.MakePixelPerfect();
			if (this.m_CharData.char_data.Attribute != CommonDefine.AttributeName.none)
			{
				this.sprAttr.gameObject.SetActive(true);
				this.sprAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[(int)CommonDefine.GetAttributeImageIndex(this.m_CharData.char_data.Attribute)];
			}
			else
			{
				this.sprAttr.gameObject.SetActive(false);
			}
			// Only inactive characters show soul progress toward the next grade. For example, 30
			// souls against 50 needed gives a fill of 0.6 and a "30, 50" count label.
			int soulCount = this.m_CharData.char_data.SoulCount;
			int gradeUpgradeSoulNum = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(this.m_CharData.char_data.BaseCharacterData.SoulNumKey, this.m_CharData.char_data.GradeLevel);
			this.sprSoulGauge.fillAmount = this.GetSoul01(soulCount, gradeUpgradeSoulNum);
			// A full gauge, which includes the case where the required count is 0, replaces the
			// gauge and the count with the get button.
			if (this.sprSoulGauge.fillAmount == 1f)
			{
				this.sprSoulGauge.gameObject.SetActive(false);
				this.labelPieceNum.gameObject.SetActive(false);
				this.btnGet.SetActive(true);
			}
			else
			{
				this.sprSoulGauge.gameObject.SetActive(true);
				this.labelPieceNum.gameObject.SetActive(true);
				this.labelPieceNum.text = Localization.Get("PanelPopupEquipCraftItemCraftSlot_Count", new object[]
				{
					soulCount,
					gradeUpgradeSoulNum
				});
				this.btnGet.SetActive(false);
			}
		}
		// These badges are set in every case, whether the character is active or not.
		this.objRecommendBadge.SetActive(this.m_CharData.char_data.IsRecommend);
		this.objJoinState.SetActive(this.m_CharData._is_equiped);
		this.objAlarm.SetActive(this.m_CharData.char_data.IsActionPossible);
		this.objNewFlag.SetActive(Singleton<LocalData>.Instance.IsNewChar(this.m_CharData.char_data.CharacterId));
	}

	/// <summary>
	/// Toggles the collider together with the content root, so a hidden cell also stops receiving
	/// clicks.
	/// </summary>
	private void ObjectOnOff(bool isOn)
	{
		if (isOn)
		{
			base.transform.collider.enabled = true;
			this.objAllObject.SetActive(true);
		}
		else
		{
			base.transform.collider.enabled = false;
			this.objAllObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns progress clamped to 0..1. A max of 0 counts as complete, and a surplus is capped, so
	/// 70 of 50 gives 1.
	/// </summary>
	private float GetSoul01(int cur, int max)
	{
		if (max == 0)
		{
			return 1f;
		}
		return Mathf.Clamp01((float)cur / (float)max);
	}

	public void OnClickFunction(GameObject obj)
	{
		// A click on the cell opens the detail view only for a character that has a serial above 0
		// and is active. That path also clears the character's new-flag. All other cell clicks go
		// to the profile-select callback.
		if (obj == base.gameObject)
		{
			if (this.m_CharData.char_data.CharacterSrl > 0L)
			{
				if (this.m_CharData.char_data.IsActive)
				{
					// The detail callback is given -1 as its first argument, followed by the
					// character serial.
					Utility.SafeInvoke<int, long>(this.m_CharData.eventCharacterDetail, -1, this.m_CharData.char_data.CharacterSrl);
					Singleton<LocalData>.Instance.ClearNewCharFlag(this.m_CharData.char_data.CharacterId);
				}
				else
				{
					Utility.SafeInvoke<AccountGameCharacter>(this.m_CharData.eventProfileSelect, this.m_CharData.char_data);
				}
			}
			else
			{
				Utility.SafeInvoke<AccountGameCharacter>(this.m_CharData.eventProfileSelect, this.m_CharData.char_data);
			}
		}
		else if (obj == this.btnGet)
		{
			// The get button passes the serial to the acquisition callback.
			Utility.SafeInvoke<long>(this.m_CharData.eventGetCharacter, this.m_CharData.char_data.CharacterSrl);
		}
	}
}
