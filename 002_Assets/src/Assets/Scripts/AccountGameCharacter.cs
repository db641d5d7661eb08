/*
 * Models one owned character. It combines static table rows, looked up by character id, level and
 * grade, with per-account values: experience, souls, skill grade, up to four equipped items and
 * temporary recommendation bonuses. It derives display stats and upgrade checks from these. Init
 * must run first, because the Level and GradeLevel setters and the skill constructor read the base
 * character row that the CharacterId setter loads. Stats are not cached: each getter re-reads the
 * table rows and walks the equipped items on every call. Recommendation arrays are filled by the
 * RecommendAdd/Percent calls and reset only by RecommendClearScore.
 */
using UnityEngine;

public class AccountGameCharacter
{
	/// <summary>
	/// Sets only the id to -1. Init is not run, so no base row, skill or item array exists, and
	/// members that read them need one of the other constructors.
	/// </summary>
	public AccountGameCharacter()
	{
		m_characterId = -1;
	}

	public AccountGameCharacter(int _charId)
	{
		Init(_charId);
	}

	/// <summary>
	/// Builds a character from explicit values. Grade is forced to the character's maximum grade,
	/// and the single equip_enchant value is applied to all four slots.
	/// </summary>
	public AccountGameCharacter(int char_id, int level, int skill_level, int equip1, int equip2, int equip3, int equip4, int equip_enchant)
	{
		Init(char_id);
		
		Level = level;
		GradeLevel = m_baseCharacter.GradeMax;
		m_accountGameCharacterSkill.SkillGrade = (byte)skill_level;

		m_accountGameCharacterItems[0].UpdateData(equip1, equip_enchant, this);
		m_accountGameCharacterItems[1].UpdateData(equip2, equip_enchant, this);
		m_accountGameCharacterItems[2].UpdateData(equip3, equip_enchant, this);
		m_accountGameCharacterItems[3].UpdateData(equip4, equip_enchant, this);
	}

	public AccountGameCharacter(RCommon.CharacterInfo characterInfo)
	{
		Init(characterInfo.CharacterKey);
		RefreshCharacter(characterInfo);
	}

	/// <summary>
	/// Copy constructor used by Clone. It copies the account values and rebuilds the items from
	/// their serials, passing the source character to UpdateData. The leader flag, the recommend
	/// flag and the recommendation scores are not copied and keep their defaults.
	/// </summary>
	AccountGameCharacter(AccountGameCharacter accountGameCharacter)
	{
		Init(accountGameCharacter.CharacterId);

		CharacterSrl = accountGameCharacter.CharacterSrl;
		
		Level = accountGameCharacter.Level;
		TotalExp = accountGameCharacter.TotalExp;
		GradeLevel = accountGameCharacter.GradeLevel;
		SoulCount = accountGameCharacter.SoulCount;
		RegDate = accountGameCharacter.RegDate;
		m_accountGameCharacterSkill.SkillGrade = accountGameCharacter.m_accountGameCharacterSkill.SkillGrade;
		
		for( int i = 0; i < (int)CommonDefine.max_equip_slot; ++i )
		{
			// Slot types are 1-based while the array is 0-based, so index i maps to ItemType i +
			// 1.
			AccountGameCharacterItem ei = accountGameCharacter.GetAccountGameCharacterItem( (CommonDefine.ItemType)i + 1);
			m_accountGameCharacterItems[i].UpdateData( ei.ItemSrl, accountGameCharacter);
		}
	}

	public int CharacterId
	{
		get
		{
			return m_characterId;
		}
		// The table lookup runs only when the id changes. A fresh object holds 0, so assigning 0
		// skips the lookup and leaves m_baseCharacter as it was.
		private set
		{
			if(m_characterId != value)
			{
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter( value, out m_baseCharacter);
				m_characterId = value;
			}
		}
	}
	
	public bool IsSDCharacter
	{
		get
		{
			// GetSDFalg returning 1 is the only value treated as true.
			if(MonoSingleton<XtsDataManager>.Instance.GetSDFalg(CharacterId) == 1)
				return true;
			else
				return false;
		}
	}
	
	public string CharacterAssetImage{ get { return m_baseCharacter.Asset; } }
	public long CharacterSrl{get; private set;}
	public string CharacterName{ get{ return m_baseCharacter != null ? m_baseCharacter.Name : null; } }
	public int Level
	{
		get
		{
			return m_level;
		}
		// Without a base row only the number is stored, and the level effect, max-level flag and
		// exp bounds keep their old values. With a row, all three are refreshed from the tables
		// before m_level changes. Assigning an unchanged level does no lookups.
		private set
		{
			if(m_level != value)
			{
				if(m_baseCharacter == null)
				{
					m_level = value;
					return;
				}
				
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, value, out m_baseLevelEffect);
				m_isMaxLevel = MonoSingleton<XtsDataManager>.Instance.IsMaxLevel(m_characterId, value);
				MonoSingleton<XtsDataManager>.Instance.GetBaseLevelExp(value, out m_levelExpMin, out m_levelExpMax);
				
				m_level = value;
			}
		}
	}

	public bool IsLevelUpPossible
	{
		get
		{
			if (IsMaxLevel == true)
				return false;

			return true;
		}
	}

	public bool IsMaxLevel { get { return m_isMaxLevel; } }
	/// <summary>
	/// Read from the grade effect row, so the level cap depends on the current grade.
	/// </summary>
	public int MaxLevel{ get{ return BaseGradeEffectData.LevelMax; } }
	public int TotalExp{ get; set; }
	/// <summary>
	/// Exp inside the current level. For example, bounds 100..300 and TotalExp 150 give CurExp 50,
	/// CurMaxExp 200 and Exp01 0.25. A zero-width range makes Exp01 0 instead of dividing by zero.
	/// </summary>
	public int CurExp{ get{ return TotalExp - m_levelExpMin; } }
	public int CurMaxExp{ get{ return m_levelExpMax - m_levelExpMin; } }
	public float Exp01{ get { return CurMaxExp > 0 ? (float)CurExp / (float)CurMaxExp : 0.0f ; } }

	public int GradeMaxLevel{ get{ return m_baseCharacter.GradeMax; } }
	/// <summary>
	/// Falls back to the table's minimum grade when no grade effect row was found for the stored
	/// grade.
	/// </summary>
	public int BaseGradeLevel{ get{ return BaseGradeEffectData != null ? m_gradeLevel : m_baseCharacter.GradeMin; } }
	public int GradeLevel
	{
		get
		{
			return m_gradeLevel;
		}
		// Re-fetches the grade effect row only when the grade changes and a base row exists. A
		// failed lookup leaves the grade effect null, which the stat getters treat as "use
		// GradeMin".
		private set
		{
			if(m_gradeLevel != value)
			{
				if(m_baseCharacter == null)
					m_gradeLevel = value;
				else
				{
					MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, value, out m_baseGradeEffect);
					m_gradeLevel = value;
				}
			}
		}
	}
	public bool IsMaxGrade{ get{ return GradeLevel == BaseCharacterData.GradeMax; } }
	
	public bool IsWakeGrade
	{
		get
		{
			// True for characters whose grade cap is above the wake-up level constant.
			if(BaseCharacterData.GradeMax > (int)CommonDefine.default_Character_wakeUp_level)
				return true;
			else
				return false;
		}
	}
	
	public bool IsWakeUpPossible
	{
		get
		{
			// Wake-up is offered only when the grade equals the wake-up level exactly, and only
			// for characters whose cap lies above it.
			if(BaseCharacterData.GradeMax > (int)CommonDefine.default_Character_wakeUp_level)
			{
				if(GradeLevel == (int)CommonDefine.default_Character_wakeUp_level)
					return true;
				else
					return false;
			}
			else
				return false;
		}
	}
	
	public bool IsGradeUpPossible
	{
		get
		{
			if(IsMaxGrade == true)
				return false;
			
			// The required soul count comes from the table keyed by the character's soul key and
			// its current grade. Owning exactly that many is enough.
			int reqSoulNum = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(BaseCharacterData.SoulNumKey, GradeLevel);
			return SoulCount >= reqSoulNum;
		}
	}

	public int GetRecommendStarScore
	{
		get
		{
			return m_RecommendStarScore;
		}
	}


	public bool IsSkillUpPossible
	{
		get
		{
			// Needs both enough account skill points to pay the skill's MoneyValue and the skill's
			// own level check for the current character level.
			return Singleton<AccountManager>.Instance.SkillPoint >= m_accountGameCharacterSkill.Skill.MoneyValue
			&& m_accountGameCharacterSkill.IsGradeUpPossible( Level );
		}
	}

	public bool IsActionPossible
	{
		get
		{
			return IsGradeUpPossible || IsSkillUpPossible;
		}
	}

	public bool IsEquipItemPossible
	{
		get
		{
			// For each empty slot, looks for an unequipped account item (EquipCharacterSrl 0)
			// whose table row fits that slot number (i + 1). The first match anywhere returns
			// true.
			for(int i = 0; i < (int)CommonDefine.max_equip_slot; ++i)
			{
				if(m_accountGameCharacterItems[i].IsEquip == false)
				{
					BaseCommon.BaseEquip_List item;
					if(Singleton<AccountItemManager>.Instance.GetItemList().Find(r => r.EquipCharacterSrl == 0 && MonoSingleton<XtsDataManager>.Instance.TryGetItem(r.ItemKey, out item) && item.EquipSlot == i + 1) != null)
						return true;
				}
			}

			return false;
		}
	}
	
	public bool IsRecommend { get { return m_IsRecommend; } }
	public int SoulCount{get; private set;}
	
	public System.DateTime RegDate{get; private set;}
	public BaseCommon.BaseCharacter BaseCharacterData{ get{ return m_baseCharacter; } }
	public BaseCommon.BaseCharacter_Level_Effect BaseLevelEffectData{ get { return m_baseLevelEffect; } }
	public BaseCommon.BaseCharacter_Grade_Effect BaseGradeEffectData{ get { return m_baseGradeEffect; } }
	/// <summary>
	/// Init sets grade 0, so a character counts as active only once a grade above 0 is assigned.
	/// </summary>
	public bool IsActive { get { return GradeLevel > 0; } }

	///////////////////////////////////////////////////////////////////////

	public void AddOptionEquipValue(CommonDefine.AddEquipType att_type, CommonDefine.ItemType type, ref int equipPlus, ref int equipPercent)
	{
		// Adds this slot's matching option values into the caller's accumulators. It never resets
		// them, so callers start both at 0. An empty slot contributes nothing.
		int index = CommonDefine.GetSlotIndex( type );
		
		if(m_accountGameCharacterItems[index].IsEquip == false)
			return;
		
		// Attribute types are the enum members ordered from Vocal upward. For them, an option with
		// effect id 10 also matches, besides an exact id match.
		bool isAttribute = att_type >= CommonDefine.AddEquipType.Vocal;
		
		BaseCommon.BaseEquip_Effect eei = m_accountGameCharacterItems[index].BaseEquipEffect;
		
		if( eei.OptionEffectID1 == (int)att_type || (isAttribute && eei.OptionEffectID1 == 10) )
		{
			// Option type 1 adds a flat amount and type 2 a percentage. Any other type is ignored
			// even when the effect id matches.
			if( eei.OptionType1 == 1 ) // plus
				equipPlus += eei.OptionValue1;
			else if( eei.OptionType1 == 2 ) // percent
				equipPercent += eei.OptionValue1;
		}
		if( eei.OptionEffectID2 == (int)att_type || (isAttribute && eei.OptionEffectID2 == 10) )
		{
			if( eei.OptionType2 == 1 ) // plus
				equipPlus += eei.OptionValue2;
			else if( eei.OptionType2 == 2 ) // percent
				equipPercent += eei.OptionValue2;
		}
		if( eei.OptionEffectID3 == (int)att_type || (isAttribute && eei.OptionEffectID3 == 10) )
		{
			if( eei.OptionType3 == 1 ) // plus
				equipPlus += eei.OptionValue3;
			else if( eei.OptionType3 == 2 ) // percent
				equipPercent += eei.OptionValue3;
		}
	}
	
	void AddOptionEquipValue(CommonDefine.AddEquipType _type, ref int equipPlus, ref int equipPercent)
	{
		// Sums the option values of all four slots by visiting slot types 1 through 4.
		for( int i = 0; i < (int)CommonDefine.max_equip_slot; ++i )
			AddOptionEquipValue( _type, (CommonDefine.ItemType)i + 1, ref equipPlus, ref equipPercent );
	}

	void Init(int char_id)
	{
		// Must come first so the base row is loaded before the Level setter and the skill
		// constructor read it. m_level and m_gradeLevel start at -1, so the following assignments
		// always differ and trigger their lookups.
		CharacterId = char_id;
		Level = (int)CommonDefine.default_character_level;
		TotalExp = 0;
		GradeLevel = 0;
		SoulCount = 0;
		m_isLeader = false;
		m_accountGameCharacterSkill = new AccountGameCharacterSkill( BaseCharacterData.SkillId, 1, (byte)(int)CommonDefine.character_skill_default_grade );
		m_accountGameCharacterItems = new AccountGameCharacterItem[ (int)CommonDefine.max_equip_slot ];
		for( int i = 0; i < (int)CommonDefine.max_equip_slot; ++i )
			m_accountGameCharacterItems[ i ] = new AccountGameCharacterItem();
	}

	public int StatRecommendPlusSing
	{
		get { return m_recommendAddScore[ (int)CommonDefine.AddEquipType.Sing ]; }
	}

	public int StatRecommendPercentSing
	{
		get { return m_recommendPercentScore[ (int)CommonDefine.AddEquipType.Sing ]; }
	}

	/// <summary>
	/// The grade part uses the current grade row, or the GradeMin row if none was loaded. The level
	/// part uses the current level row, or the level-1 row. Equipment then applies base +
	/// floor(base * percent / 100) + plus. For example, base 105, 10% and +3 give 105 + 10 + 3 =
	/// 118.
	/// </summary>
	public int StatSing
	{
		get
		{
			int equipPlus = 0;
			int equipPercent = 0;
			
			int sing = 0;
			
			if(BaseGradeEffectData == null)
			{
				BaseCommon.BaseCharacter_Grade_Effect bge;
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
				if(bge != null)
					sing = bge.Sing;
			}
			else
				sing = BaseGradeEffectData.Sing;
			
			if(BaseLevelEffectData == null)
			{
				BaseCommon.BaseCharacter_Level_Effect lse;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse) == true)
					sing += lse.Sing;
			}
			else
				sing += BaseLevelEffectData.Sing;
			
			AddOptionEquipValue(CommonDefine.AddEquipType.Sing, ref equipPlus, ref equipPercent);
			sing = sing + Mathf.FloorToInt(sing * equipPercent * 0.01f) + equipPlus;
			
			return sing;
		}
	}
	
	public int StatRecommendPlusMental
	{
		get { return m_recommendAddScore[ (int)CommonDefine.AddEquipType.Mental ]; }
	}

	public int StatRecommendPercentMental
	{
		get { return m_recommendPercentScore[ (int)CommonDefine.AddEquipType.Mental ]; }
	}
	/// <summary>
	/// Same grade + level + equipment formula as StatSing, applied to the Mental columns and Mental
	/// options.
	/// </summary>
	public int StatMental
	{
		get
		{
			int equipPlus = 0;
			int equipPercent = 0;
			
			int mental = 0;

			if(BaseGradeEffectData == null)
			{
				BaseCommon.BaseCharacter_Grade_Effect bge;
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
				if(bge != null)
					mental = bge.Mental;
			}
			else
				mental = BaseGradeEffectData.Mental;

			if(BaseLevelEffectData == null)
			{
				BaseCommon.BaseCharacter_Level_Effect lse;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse) == true)
					mental += lse.Mental;
			}
			else
				mental += BaseLevelEffectData.Mental;

			AddOptionEquipValue(CommonDefine.AddEquipType.Mental, ref equipPlus, ref equipPercent);		
			mental = mental + Mathf.FloorToInt(mental * equipPercent * 0.01f) + equipPlus;
			
			return mental;
		}
	}
	
	public int StatRecommendPlusHP
	{
		get { return m_recommendAddScore[ (int)CommonDefine.AddEquipType.HP ]; }
	}

	public int StatRecommendPercentHP
	{
		get { return m_recommendPercentScore[ (int)CommonDefine.AddEquipType.HP ]; }
	}
	/// <summary>
	/// Same grade + level + equipment formula as StatSing, applied to the Hp columns and HP
	/// options.
	/// </summary>
	public int StatHp
	{
		get
		{
			int equipPlus = 0;
			int equipPercent = 0;
			
			int hp = 0;

			if(BaseGradeEffectData == null)
			{
				BaseCommon.BaseCharacter_Grade_Effect bge;
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
				if(bge != null)
					hp = bge.Hp;
			}
			else
				hp = BaseGradeEffectData.Hp;

			if(BaseLevelEffectData == null)
			{
				BaseCommon.BaseCharacter_Level_Effect lse;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse) == true)
					hp += lse.Hp;
			}
			else
				hp += BaseLevelEffectData.Hp;

			AddOptionEquipValue(CommonDefine.AddEquipType.HP, ref equipPlus, ref equipPercent);
			hp = hp + Mathf.FloorToInt(hp * equipPercent * 0.01f) + equipPlus;
			
			return hp;
		}
	}

	public int StatRecommendPlusPotenRate
	{
		get { return m_recommendAddScore[ (int)CommonDefine.AddEquipType.CriticalRate ]; }
	}

	public int StatRecommendPercentPotenRate
	{
		get { return m_recommendPercentScore[ (int)CommonDefine.AddEquipType.CriticalRate ]; }
	}

	public float StatPotenRate
	{
		get
		{
			// Table values are divided by 100, and there is no GradeMin fallback here: a missing
			// grade row contributes 0.
			float potenRate = BaseGradeEffectData != null ? BaseGradeEffectData.PotenRate / 100.0f : 0.0f;

			if(BaseLevelEffectData == null)
			{
				BaseCommon.BaseCharacter_Level_Effect lse;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse) == true)
					potenRate += lse.PotenRate / 100.0f;
			}
			else
				potenRate += BaseLevelEffectData.PotenRate / 100.0f;
			
			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue(CommonDefine.AddEquipType.CriticalRate, ref equipPlus, ref equipPercent);
			// Percent options are scaled by 0.01 but flat options are added unscaled. For example,
			// grade 500, level 50, 20% and +1 give 5.0 + 0.5 + 0.2 + 1 = 6.7.
			potenRate += equipPercent * 0.01f + equipPlus;
			
			return potenRate;
		}
	}

	public int StatRecommendPlusPotenValue
	{
		get { return m_recommendAddScore[ (int)CommonDefine.AddEquipType.CriticalPlus ]; }
	}

	public int StatRecommendPercentPotenValue
	{
		get { return m_recommendPercentScore[ (int)CommonDefine.AddEquipType.CriticalPlus ]; }
	}
	public float StatPotenValue
	{
		get
		{
			// Same construction as StatPotenRate, using the PotenValue columns and the
			// CriticalPlus options.
			float potenValue = BaseGradeEffectData != null ? BaseGradeEffectData.PotenValue / 100.0f : 0.0f;
			
			if(BaseLevelEffectData == null)
			{
				BaseCommon.BaseCharacter_Level_Effect lse;
				if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse) == true)
					potenValue += lse.PotenValue / 100.0f;
			}
			else
				potenValue += BaseLevelEffectData.PotenValue / 100.0f;
			
			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue(CommonDefine.AddEquipType.CriticalPlus, ref equipPlus, ref equipPercent);
			potenValue += equipPercent * 0.01f + equipPlus;
			
			return potenValue;
		}
	}
	
	public int StarPoint
	{
		get
		{
			// Two points per level plus five per skill grade plus half of sing + hp. For example,
			// level 30, skill grade 4, sing 260 and hp 1000 give 60 + 20 + 630 = 710.
			int stars = Level * 2;

			AccountGameCharacterSkill gcs = GetAccountGameCharacterSkill();
			if (gcs != null)
			{
				stars += gcs.SkillGrade * 5;
			}
			stars += GetStarPointFromStat( StatSing, StatHp );

			return Mathf.Min(stars, 999999); // 총점은 6자리 표시.
		}
	}

	public int StatRecommendPlusVocal
	{
		get { return m_recommendAddScore[(int)CommonDefine.AddEquipType.Vocal]; }
	}

	public int StatRecommendPercentVocal
	{
		get { return m_recommendPercentScore[(int)CommonDefine.AddEquipType.Vocal]; }
	}
	public int AttrVocal
	{
		get
		{
			// The grade value counts only when this is the character's own attribute, and no level
			// row is added. Equipment options always apply, so another attribute yields just the
			// flat plus, since 0 times any percent is 0.
			int vocal = 0;
			
			if(Attribute == CommonDefine.AddEquipType.Vocal)
			{
				if(BaseGradeEffectData == null)
				{
					BaseCommon.BaseCharacter_Grade_Effect bge;
					MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
					
					if(bge != null)
						vocal = bge.AttrValue;
				}
				else
					vocal = BaseGradeEffectData.AttrValue;
			}

			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue( CommonDefine.AddEquipType.Vocal, ref equipPlus, ref equipPercent );
			vocal = vocal + Mathf.FloorToInt(vocal * equipPercent * 0.01f) + equipPlus;
			
			return vocal;
		}
	}
	
	public int StatRecommendPlusDance
	{
		get { return m_recommendAddScore[(int)CommonDefine.AddEquipType.Dance]; }
	}

	public int StatRecommendPercentDance
	{
		get { return m_recommendPercentScore[(int)CommonDefine.AddEquipType.Dance]; }
	}
	public int AttrDance
	{
		get
		{
			// Same rule as AttrVocal for the Dance attribute.
			int dance = 0;
			
			if(Attribute == CommonDefine.AddEquipType.Dance)
			{
				if(BaseGradeEffectData == null)
				{
					BaseCommon.BaseCharacter_Grade_Effect bge;
					MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
					
					if(bge != null)
						dance = bge.AttrValue;
				}
				else
					dance = BaseGradeEffectData.AttrValue;
			}

			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue( CommonDefine.AddEquipType.Dance, ref equipPlus, ref equipPercent );
			dance = dance + Mathf.FloorToInt(dance * equipPercent * 0.01f) + equipPlus;
			
			return dance;
		}
	}

	public int StatRecommendPlusRap
	{
		get { return m_recommendAddScore[(int)CommonDefine.AddEquipType.Rap]; }
	}

	public int StatRecommendPercentRap
	{
		get { return m_recommendPercentScore[(int)CommonDefine.AddEquipType.Rap]; }
	}
	public int AttrRap
	{
		get
		{
			// Same rule as AttrVocal for the Rap attribute.
			int rap = 0;
			
			if(Attribute == CommonDefine.AddEquipType.Rap)
			{
				if(BaseGradeEffectData == null)
				{
					BaseCommon.BaseCharacter_Grade_Effect bge;
					MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
					
					if(bge != null)
						rap = bge.AttrValue;
				}
				else
					rap = BaseGradeEffectData.AttrValue;
			}
			
			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue( CommonDefine.AddEquipType.Rap, ref equipPlus, ref equipPercent );
			rap = rap + Mathf.FloorToInt(rap * equipPercent * 0.01f) + equipPlus;
			
			return rap;
		}
	}

	public int StatRecommendPlusEntertainment
	{
		get { return m_recommendAddScore[(int)CommonDefine.AddEquipType.Entertainment]; }
	}

	public int StatRecommendPercentEntertainment
	{
		get { return m_recommendPercentScore[(int)CommonDefine.AddEquipType.Entertainment]; }
	}
	public int AttrEntertainment
	{
		get
		{
			// Same rule as AttrVocal for the Entertainment attribute.
			int enter = 0;
			
			if(Attribute == CommonDefine.AddEquipType.Entertainment)
			{
				if(BaseGradeEffectData == null)
				{
					BaseCommon.BaseCharacter_Grade_Effect bge;
					MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
					
					if(bge != null)
						enter = bge.AttrValue;
				}
				else
					enter = BaseGradeEffectData.AttrValue;
			}

			int equipPlus = 0;
			int equipPercent = 0;
			AddOptionEquipValue( CommonDefine.AddEquipType.Entertainment, ref equipPlus, ref equipPercent );
			enter = enter + Mathf.FloorToInt(enter * equipPercent * 0.01f) + equipPlus;
			
			return enter;
		}
	}
	
	public CommonDefine.AddEquipType Attribute
	{
		get
		{
			// Taken from the loaded grade row. Otherwise the grade-1 row is read, which relies on
			// that row existing for the character.
			if(BaseGradeEffectData != null)
				return (CommonDefine.AddEquipType)BaseGradeEffectData.AttrId;
			
			BaseCommon.BaseCharacter_Grade_Effect bge;
			MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, 1, out bge);
			
			return (CommonDefine.AddEquipType)bge.AttrId;
		}
	}
	public int AttributeValue
	{
		get
		{
			int value = 0;
			// Routes to the getter for the character's own attribute. Any other attribute value
			// leaves 0.
			switch (Attribute)
			{
			case CommonDefine.AddEquipType.Entertainment:
				value = AttrEntertainment; break;
			case CommonDefine.AddEquipType.Rap:
				value = AttrRap; break;
			case CommonDefine.AddEquipType.Vocal:
				value = AttrVocal; break;
			case CommonDefine.AddEquipType.Dance:
				value = AttrDance; break;
			}

			return value;
		}
	}


	public void RefreshCharacter(RCommon.CharacterInfo characterInfo)
	{
		// Id first, so the Level and GradeLevel setters look up rows for the new character. Each
		// setter refreshes its table data only if its own value changed.
		CharacterId = characterInfo.CharacterKey;
		CharacterSrl = characterInfo.CharacterSrl;
		
		Level = characterInfo.Level;
		TotalExp = characterInfo.Exp;
		GradeLevel = characterInfo.Grade;
		SoulCount = characterInfo.Soul;
		RegDate = Utility.FromUtcTime(characterInfo.RegDate);
		
		m_accountGameCharacterSkill.SkillGrade = characterInfo.SkillGrade;
		m_accountGameCharacterItems[0].UpdateData(characterInfo.ItemEquip1, this);
		m_accountGameCharacterItems[1].UpdateData(characterInfo.ItemEquip2, this);
		m_accountGameCharacterItems[2].UpdateData(characterInfo.ItemEquip3, this);
		m_accountGameCharacterItems[3].UpdateData(characterInfo.ItemEquip4, this);
	}

	public void Equip( bool isEquip, bool isLeader = false )
	{
		// The leader flag is kept only when the character is being equipped. Unequipping always
		// clears it.
		m_isLeader = isEquip && isLeader;
	}

	public AccountGameCharacterSkill GetAccountGameCharacterSkill()
	{
		return m_accountGameCharacterSkill;
	}

	public AccountGameCharacterItem GetAccountGameCharacterItem( CommonDefine.ItemType slottype )
	{
		// Slot type 0 has no array slot and yields null.
		if ((int)slottype == 0)
			return null;

		return m_accountGameCharacterItems[ CommonDefine.GetSlotIndex(slottype) ];
	}

	public AccountGameCharacterItem GetEquipedItem( long item_srl )
	{
		// Linear search by item serial. It returns the first slot holding that serial, or null if
		// none does.
		for( int i = 0; i < (int)CommonDefine.max_equip_slot; ++i )
		{
			if ( m_accountGameCharacterItems[ i ] == null )
				continue;

			if ( m_accountGameCharacterItems[ i ].ItemSrl == item_srl )
				return m_accountGameCharacterItems[ i ];
		}
		return null;
	}

	public AccountGameCharacter Clone()
	{
		return new AccountGameCharacter( this );
	}

	public bool IsEquiped( byte team_index )
	{
		// Team membership is decided by the character manager, not by state kept here.
		return Singleton<AccountGameCharacterManager>.Instance.IsEquiped (team_index, this);
	}

	public void IsRecommendCheck( bool isRecommend )
	{
		m_IsRecommend = isRecommend;
	}

	public void RecommendStarScore( CommonDefine.AddEquipType type ,int value, CommonDefine.AddEquipType type2, int value2 )
	{
		// Sums the values tagged Sing and HP from the two pairs and ignores other types. Both
		// pairs may add to the same stat. For example, Sing 40 and HP 60 give (40 + 60) / 2 = 50.
		int setSing = 0;
		int setHp = 0;

		if (type == CommonDefine.AddEquipType.Sing )
		{
			setSing += value;
		}
		if (type == CommonDefine.AddEquipType.HP )
		{
			setHp += value;
		}

		if (type2 == CommonDefine.AddEquipType.Sing )
		{
			setSing += value2;
		}
		if (type2 == CommonDefine.AddEquipType.HP )
		{
			setHp += value2;
		}

		m_RecommendStarScore = GetStarPointFromStat( setSing, setHp);
	}

	public void RecommendAddScore( CommonDefine.AddEquipType type ,int value)
	{
		// Indexed by the enum's numeric value into an 11-entry array. Values accumulate until
		// RecommendClearScore.
		m_recommendAddScore [ (int)type ] += value;
	}

	public void RecommendPercentScore( CommonDefine.AddEquipType type, int value)
	{
		m_recommendPercentScore [ (int)type ] += value;
	}

	public void RecommendClearScore()
	{
		// Zeroes both bonus arrays and the recommended star score, so the next recommendation
		// starts from nothing.
		for(int i = 0; i < m_recommendAddScore.Length; ++i)
		{
			m_recommendAddScore [i] = 0;
		}
		for (int i = 0; i < m_recommendPercentScore.Length; ++i)
		{
			m_recommendPercentScore [i] = 0;
		}
		
		m_RecommendStarScore = 0;
	}

	public bool IsLeader( byte team_index )
	{
		// Both conditions are needed: the stored leader flag does not record which team it was set
		// for.
		return IsEquiped( team_index ) && m_isLeader; 
	}
	
	int GetGradeEffStatData( CommonDefine.AddEquipType type )
	{
		// Grade part of GetBaseStat. Attribute types return AttrValue only when it is the
		// character's own attribute. With no grade row loaded, the GradeMin row is used, and 0 is
		// returned if that is missing too.
		int rVal = 0;
		if(BaseGradeEffectData != null)
		{
			switch( type )
			{
			case CommonDefine.AddEquipType.Sing:
				rVal = BaseGradeEffectData.Sing;
				break;
			case CommonDefine.AddEquipType.HP:
				rVal = BaseGradeEffectData.Hp;
				break;
			case CommonDefine.AddEquipType.Mental:
				rVal = BaseGradeEffectData.Mental;
				break;
			case CommonDefine.AddEquipType.CriticalRate:
				rVal = BaseGradeEffectData.PotenRate;
				break;
			case CommonDefine.AddEquipType.CriticalPlus:
				rVal = BaseGradeEffectData.PotenValue;
				break;
			case CommonDefine.AddEquipType.Vocal:
			case CommonDefine.AddEquipType.Rap:
			case CommonDefine.AddEquipType.Dance:
			case CommonDefine.AddEquipType.Entertainment:
				// A character holds one attribute, so only the matching type reads AttrValue.
				rVal = BaseGradeEffectData.AttrId == (int)type ? BaseGradeEffectData.AttrValue : 0;
				break;
			}
		}
		else
		{
			BaseCommon.BaseCharacter_Grade_Effect bge;
			MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(m_baseCharacter.GradeEffectKey, m_baseCharacter.GradeMin, out bge);
			
			if(bge == null)
				return 0;
			
			switch( type )
			{
			case CommonDefine.AddEquipType.Sing:
				rVal = bge.Sing;
				break;
			case CommonDefine.AddEquipType.HP:
				rVal = bge.Hp;
				break;
			case CommonDefine.AddEquipType.Mental:
				rVal = bge.Mental;
				break;
			case CommonDefine.AddEquipType.CriticalRate:
				rVal = bge.PotenRate;
				break;
			case CommonDefine.AddEquipType.CriticalPlus:
				rVal = bge.PotenValue;
				break;
			case CommonDefine.AddEquipType.Vocal:
			case CommonDefine.AddEquipType.Rap:
			case CommonDefine.AddEquipType.Dance:
			case CommonDefine.AddEquipType.Entertainment:
				rVal = bge.AttrId == (int)type ? bge.AttrValue : 0;
				break;
			}
		}
		return rVal;
	}
	int GetLevelEffStatData( CommonDefine.AddEquipType type )
	{
		// Level part of GetBaseStat, falling back to the level-1 row. Attribute types match no
		// case and give 0.
		int rVal = 0;
		if(BaseLevelEffectData != null)
		{
			switch( type )
			{
			case CommonDefine.AddEquipType.Sing:
				rVal = BaseLevelEffectData.Sing;
				break;
			case CommonDefine.AddEquipType.HP:
				rVal = BaseLevelEffectData.Hp;
				break;
			case CommonDefine.AddEquipType.Mental:
				rVal = BaseLevelEffectData.Mental;
				break;
			case CommonDefine.AddEquipType.CriticalRate:
				rVal = BaseLevelEffectData.PotenRate;
				break;
			case CommonDefine.AddEquipType.CriticalPlus:
				rVal = BaseLevelEffectData.PotenValue;
				break;
			}
		}
		else
		{
			BaseCommon.BaseCharacter_Level_Effect lse;
			MonoSingleton<XtsDataManager>.Instance.TryGetBaseLevelEffect(m_baseCharacter.LevelEffectKey, 1, out lse);
			
			if(lse == null)
				return 0;
			
			switch( type )
			{
			case CommonDefine.AddEquipType.Sing:
				rVal = lse.Sing;
				break;
			case CommonDefine.AddEquipType.HP:
				rVal = lse.Hp;
				break;
			case CommonDefine.AddEquipType.Mental:
				rVal = lse.Mental;
				break;
			case CommonDefine.AddEquipType.CriticalRate:
				rVal = lse.PotenRate;
				break;
			case CommonDefine.AddEquipType.CriticalPlus:
				rVal = lse.PotenValue;
				break;
			}
		}
		return rVal;
	}

	public int GetBaseStat( CommonDefine.AddEquipType type )
	{
		// Grade and level contributions without equipment. For example, grade Hp 900 plus level Hp
		// 100 gives 1000.
		int rVal = GetGradeEffStatData( type );
		rVal += GetLevelEffStatData( type );

		return rVal;
	}
	
	public int GetAddedStat(CommonDefine.AddEquipType type, CommonDefine.StatEffType apply_type, int costumeitem_id = 0 )
	{
		// Returns only the bonus on top of the base, not the total. For example, base 105, 10% and
		// +3 give 10 + 3 = 13. Only the Equip flag of apply_type is checked here.
		int totalStat = GetBaseStat( type );
		
		int equipPlus = 0;
		int equipPercent = 0;
		int applyType = (int)apply_type; 

		if ( ( applyType & (int)CommonDefine.StatEffType.Equip ) > 0)
			AddOptionEquipValue(type, ref equipPlus, ref equipPercent);
		
		totalStat = Mathf.FloorToInt( totalStat * equipPercent * 0.01f ) + equipPlus;

		return totalStat;
	}
	
 	public static int GetStarPointFromStat( int sing, int hp )
	{
		// The float result is truncated toward zero, so sing 261 and hp 100 give 180.
		return (int)((sing + hp) * 0.5f);
	}

	private int m_characterId;

	/// <summary>
	/// Experience bounds of the current level, set by the Level setter and used by CurExp and
	/// CurMaxExp.
	/// </summary>
	private int m_levelExpMin;
	private int m_levelExpMax;
	private bool m_isMaxLevel;
	
	private bool m_isLeader;
	
	private BaseCommon.BaseCharacter 	m_baseCharacter;
	private BaseCommon.BaseCharacter_Level_Effect 			m_baseLevelEffect;
	private BaseCommon.BaseCharacter_Grade_Effect 			m_baseGradeEffect;

	private int							m_currentSkillSlot;
	private AccountGameCharacterSkill	m_accountGameCharacterSkill;
	private AccountGameCharacterItem[]	m_accountGameCharacterItems;

	private bool	m_IsRecommend = false;
	private int m_RecommendStarScore = 0;

	/// <summary>
	/// -1 ensures the first assignment from Init differs from the stored value and runs the table
	/// lookups.
	/// </summary>
	int m_level = -1;
	int m_gradeLevel = -1;

	/// <summary>
	/// Sized to be indexed by the numeric values of AddEquipType.
	/// </summary>
	int[] m_recommendAddScore = new int[11];
	int[] m_recommendPercentScore = new int[11];
}
