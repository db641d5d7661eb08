/*
 * Turns XML table exports into typed in-memory collections that the rest of the program reads as
 * public fields. A caller passes OnLoadData a VersionData whose Name picks the table and an
 * XmlReader over that table's rows. The matching case replaces that table's collections, reads the
 * reader to its end, and builds one object per element named after the row type, copying each
 * attribute it finds into the field of the same name. Every table gets a List in document order,
 * and some also get a Dictionary keyed by one column. Each case touches only its own table's
 * fields, so the order in which tables are loaded makes no difference to this code.
 */
using ZenvoNia.Client.BaseDatas;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace BaseCommon
{
/// <summary>
/// Holds every loaded table as public fields and fills them through the OnLoadData override. Each
/// load assigns new collection objects rather than clearing the old ones. A caller that kept a
/// reference to an earlier List or Dictionary therefore still sees the old rows after a reload.
/// Read the field again after a load instead of caching the collection.
/// </summary>
public class DataManager : BaseDataManager
{
	/// <summary>
	/// Every field starts as an empty collection, so code that reads a table before it has been
	/// loaded sees zero rows rather than null. A field pair such as BaseSkill_Levelup_Costs and
	/// BaseSkill_Levelup_Costs_Id holds the same row objects twice: once in document order and once
	/// keyed by one column. The load case for a table later replaces both objects outright.
	/// </summary>
	public List<BaseSkill_Levelup_Cost> BaseSkill_Levelup_Costs = new List<BaseSkill_Levelup_Cost>();
	/// <summary>
	/// Keyed by each row's Id and filled alongside the list above. After a load that completes
	/// without an exception, the two hold the same objects in equal number. The indexer throws
	/// KeyNotFoundException for an Id that is not in the input; TryGetValue returns false instead.
	/// </summary>
	public Dictionary<int, BaseSkill_Levelup_Cost> BaseSkill_Levelup_Costs_Id = new Dictionary<int, BaseSkill_Levelup_Cost>();
	public List<BaseCharacter_Costume> BaseCharacter_Costumes = new List<BaseCharacter_Costume>();
	public Dictionary<int, BaseCharacter_Costume> BaseCharacter_Costumes_ID = new Dictionary<int, BaseCharacter_Costume>();
	public List<BaseCharacter> BaseCharacters = new List<BaseCharacter>();
	public Dictionary<int, BaseCharacter> BaseCharacters_Id = new Dictionary<int, BaseCharacter>();
	public List<BaseEquip_List> BaseEquip_Lists = new List<BaseEquip_List>();
	public List<BaseEquip_Effect> BaseEquip_Effects = new List<BaseEquip_Effect>();
	public List<BaseEquip_Mix> BaseEquip_Mixs = new List<BaseEquip_Mix>();
	public List<BasePlayer_Level_Exp> BasePlayer_Level_Exps = new List<BasePlayer_Level_Exp>();
	public Dictionary<int, BasePlayer_Level_Exp> BasePlayer_Level_Exps_Id = new Dictionary<int, BasePlayer_Level_Exp>();
	public List<BaseCharacter_Random_Level_Up> BaseCharacter_Random_Level_Ups = new List<BaseCharacter_Random_Level_Up>();
	public Dictionary<int, BaseCharacter_Random_Level_Up> BaseCharacter_Random_Level_Ups_Id = new Dictionary<int, BaseCharacter_Random_Level_Up>();
	public List<BaseCharacter_Level_Exp> BaseCharacter_Level_Exps = new List<BaseCharacter_Level_Exp>();
	public Dictionary<int, BaseCharacter_Level_Exp> BaseCharacter_Level_Exps_Id = new Dictionary<int, BaseCharacter_Level_Exp>();
	public List<BaseCharacter_Level_Effect> BaseCharacter_Level_Effects = new List<BaseCharacter_Level_Effect>();
	public List<BaseCharacter_Grade_Effect> BaseCharacter_Grade_Effects = new List<BaseCharacter_Grade_Effect>();
	public List<BaseCharacter_Soul> BaseCharacter_Souls = new List<BaseCharacter_Soul>();
	public List<BaseCharacter_Skill_List> BaseCharacter_Skill_Lists = new List<BaseCharacter_Skill_List>();
	public Dictionary<int, BaseCharacter_Skill_List> BaseCharacter_Skill_Lists_Id = new Dictionary<int, BaseCharacter_Skill_List>();
	public List<BaseTeam_Skill> BaseTeam_Skills = new List<BaseTeam_Skill>();
	public Dictionary<int, BaseTeam_Skill> BaseTeam_Skills_Id = new Dictionary<int, BaseTeam_Skill>();
	public List<BaseTeam_Skill_Effect> BaseTeam_Skill_Effects = new List<BaseTeam_Skill_Effect>();
	public List<BaseChar_For_Art> BaseChar_For_Arts = new List<BaseChar_For_Art>();
	public List<BaseIngame_Config> BaseIngame_Configs = new List<BaseIngame_Config>();
	/// <summary>
	/// Keyed by the raw string Id with the default string comparer, so lookups are ordinal and
	/// case-sensitive: "Speed" and "speed" are different keys, and a key with stray spaces in the
	/// XML keeps them.
	/// </summary>
	public Dictionary<string, BaseIngame_Config> BaseIngame_Configs_Id = new Dictionary<string, BaseIngame_Config>();
	public List<BaseCombo> BaseCombos = new List<BaseCombo>();
	public List<BaseMonthlyreward> BaseMonthlyrewards = new List<BaseMonthlyreward>();
	public List<BaseAbpatchdata_Ios> BaseAbpatchdata_Ioss = new List<BaseAbpatchdata_Ios>();
	public List<BaseAbpatchdata_Android> BaseAbpatchdata_Androids = new List<BaseAbpatchdata_Android>();
	public List<BaseProgresstext> BaseProgresstexts = new List<BaseProgresstext>();
	public List<BaseEyecatch> BaseEyecatchs = new List<BaseEyecatch>();
	public List<BaseGame_Config> BaseGame_Configs = new List<BaseGame_Config>();
	/// <summary>
	/// String-keyed like BaseIngame_Configs_Id, with the same case-sensitive matching. It is a
	/// separate dictionary, so an Id may appear in both config tables without conflict.
	/// </summary>
	public Dictionary<string, BaseGame_Config> BaseGame_Configs_Id = new Dictionary<string, BaseGame_Config>();
	public List<BaseGame_Server> BaseGame_Servers = new List<BaseGame_Server>();
	/// <summary>
	/// Keyed by the string Id of each server row. The value object keeps ServerList exactly as the
	/// attribute text.
	/// </summary>
	public Dictionary<string, BaseGame_Server> BaseGame_Servers_Id = new Dictionary<string, BaseGame_Server>();
	public List<BaseReward_Common> BaseReward_Commons = new List<BaseReward_Common>();
	public List<BaseNotice> BaseNotices = new List<BaseNotice>();
	public List<BaseFriends_Invite_Reward> BaseFriends_Invite_Rewards = new List<BaseFriends_Invite_Reward>();
	public Dictionary<int, BaseFriends_Invite_Reward> BaseFriends_Invite_Rewards_Id = new Dictionary<int, BaseFriends_Invite_Reward>();
	public List<BaseFriends_Share_Gift> BaseFriends_Share_Gifts = new List<BaseFriends_Share_Gift>();
	public Dictionary<int, BaseFriends_Share_Gift> BaseFriends_Share_Gifts_Id = new Dictionary<int, BaseFriends_Share_Gift>();
	public List<BaseFriends_Send_Gift> BaseFriends_Send_Gifts = new List<BaseFriends_Send_Gift>();
	public Dictionary<int, BaseFriends_Send_Gift> BaseFriends_Send_Gifts_Id = new Dictionary<int, BaseFriends_Send_Gift>();
	public List<BaseFail_Desc> BaseFail_Descs = new List<BaseFail_Desc>();
	public List<BaseRanking_Reward> BaseRanking_Rewards = new List<BaseRanking_Reward>();
	public List<BaseMusic> BaseMusics = new List<BaseMusic>();
	/// <summary>
	/// Indexed by MusicKey rather than by an Id column, because that is the column the bt_music
	/// case passes to Add.
	/// </summary>
	public Dictionary<int, BaseMusic> BaseMusics_MusicKey = new Dictionary<int, BaseMusic>();
	public List<BaseMusic_Group> BaseMusic_Groups = new List<BaseMusic_Group>();
	public Dictionary<int, BaseMusic_Group> BaseMusic_Groups_MusicGroupKey = new Dictionary<int, BaseMusic_Group>();
	public List<BaseModebg> BaseModebgs = new List<BaseModebg>();
	/// <summary>
	/// Keyed by MusicGroupKey, the same column that keys BaseMusic_Groups_MusicGroupKey. One group
	/// key value can be looked up in both dictionaries, but each dictionary is filled only by its
	/// own table's load.
	/// </summary>
	public Dictionary<int, BaseModebg> BaseModebgs_MusicGroupKey = new Dictionary<int, BaseModebg>();
	public List<BaseDailychallenge_Season> BaseDailychallenge_Seasons = new List<BaseDailychallenge_Season>();
	public List<BaseWeekly_League_Reward> BaseWeekly_League_Rewards = new List<BaseWeekly_League_Reward>();
	public List<BaseWeekly_Reward_Group> BaseWeekly_Reward_Groups = new List<BaseWeekly_Reward_Group>();
	public List<BaseWeekly_Course_Att_Group> BaseWeekly_Course_Att_Groups = new List<BaseWeekly_Course_Att_Group>();
	public List<BaseWeekly_Music_Group> BaseWeekly_Music_Groups = new List<BaseWeekly_Music_Group>();
	public List<BaseWeekly_Course_Music_Group> BaseWeekly_Course_Music_Groups = new List<BaseWeekly_Course_Music_Group>();
	public List<BaseWeekly_Grade_Reward> BaseWeekly_Grade_Rewards = new List<BaseWeekly_Grade_Reward>();
	public List<BaseHardcore_Season> BaseHardcore_Seasons = new List<BaseHardcore_Season>();
	public List<BaseHardcore_Course_Desc> BaseHardcore_Course_Descs = new List<BaseHardcore_Course_Desc>();
	public List<BaseHardcore_Course_Group> BaseHardcore_Course_Groups = new List<BaseHardcore_Course_Group>();
	public List<BaseShowcase> BaseShowcases = new List<BaseShowcase>();
	 public Dictionary<int, BaseShowcase> BaseShowcases_ID = new Dictionary<int, BaseShowcase>();
	public List<BaseSingle_Attrib> BaseSingle_Attribs = new List<BaseSingle_Attrib>();
	public List<BaseSingle_Season> BaseSingle_Seasons = new List<BaseSingle_Season>();
	public List<BaseFree_Music> BaseFree_Musics = new List<BaseFree_Music>();
	public List<BaseSingle_Reward_Group> BaseSingle_Reward_Groups = new List<BaseSingle_Reward_Group>();
	public List<BaseFail_Reward> BaseFail_Rewards = new List<BaseFail_Reward>();
	public List<BaseAct_Star_Reward> BaseAct_Star_Rewards = new List<BaseAct_Star_Reward>();
	public List<BaseAct> BaseActs = new List<BaseAct>();
	 /// <summary>
	 /// Keyed by each act's ID column. It is not keyed by BaseAct.ActId, even though that column is
	 /// also read.
	 /// </summary>
	 public Dictionary<int, BaseAct> BaseActs_ID = new Dictionary<int, BaseAct>();
	public List<BaseAct_Resource> BaseAct_Resources = new List<BaseAct_Resource>();
	 /// <summary>
	 /// Keyed by the resource row's ActId. This allows at most one resource row per ActId value.
	 /// </summary>
	 public Dictionary<int, BaseAct_Resource> BaseAct_Resources_ActId = new Dictionary<int, BaseAct_Resource>();
	public List<BaseStage_Play_Condition_Group> BaseStage_Play_Condition_Groups = new List<BaseStage_Play_Condition_Group>();
	public List<BaseStage_Effect_Condition> BaseStage_Effect_Conditions = new List<BaseStage_Effect_Condition>();
	public List<BaseStage_Clear_Condition> BaseStage_Clear_Conditions = new List<BaseStage_Clear_Condition>();
	public List<BaseStage_Music_Group> BaseStage_Music_Groups = new List<BaseStage_Music_Group>();
	public List<BaseStage> BaseStages = new List<BaseStage>();
	 public Dictionary<int, BaseStage> BaseStages_ID = new Dictionary<int, BaseStage>();
	public List<BaseStage_Reward_Group> BaseStage_Reward_Groups = new List<BaseStage_Reward_Group>();
	public List<BaseGift> BaseGifts = new List<BaseGift>();
	public List<BaseGift_Gacha_Result> BaseGift_Gacha_Results = new List<BaseGift_Gacha_Result>();
	public List<BaseGift_Desc> BaseGift_Descs = new List<BaseGift_Desc>();
	public List<BaseLevelreward> BaseLevelrewards = new List<BaseLevelreward>();
	public List<BaseLevelrewardgift> BaseLevelrewardgifts = new List<BaseLevelrewardgift>();
	public List<BaseSchedule_Desc_List> BaseSchedule_Desc_Lists = new List<BaseSchedule_Desc_List>();
	public List<BaseSchedule_Type_List> BaseSchedule_Type_Lists = new List<BaseSchedule_Type_List>();
	 public Dictionary<int, BaseSchedule_Type_List> BaseSchedule_Type_Lists_ID = new Dictionary<int, BaseSchedule_Type_List>();
	public List<BaseSchedule_Reward> BaseSchedule_Rewards = new List<BaseSchedule_Reward>();
	 public Dictionary<int, BaseSchedule_Reward> BaseSchedule_Rewards_ID = new Dictionary<int, BaseSchedule_Reward>();
	public List<BaseStore_Soulshop> BaseStore_Soulshops = new List<BaseStore_Soulshop>();
	public List<BaseStore_Soulrate> BaseStore_Soulrates = new List<BaseStore_Soulrate>();
	public List<BaseStore_Event> BaseStore_Events = new List<BaseStore_Event>();
	 public Dictionary<int, BaseStore_Event> BaseStore_Events_EventID = new Dictionary<int, BaseStore_Event>();
	public List<BaseStore> BaseStores = new List<BaseStore>();
	 public Dictionary<int, BaseStore> BaseStores_StoreID = new Dictionary<int, BaseStore>();
	public List<BaseStore_Package> BaseStore_Packages = new List<BaseStore_Package>();
	public List<BaseHotdeal> BaseHotdeals = new List<BaseHotdeal>();
	public List<BaseStore_Gacha> BaseStore_Gachas = new List<BaseStore_Gacha>();
	 public Dictionary<int, BaseStore_Gacha> BaseStore_Gachas_GachaID = new Dictionary<int, BaseStore_Gacha>();
	public List<BaseStore_Gacha_Prob> BaseStore_Gacha_Probs = new List<BaseStore_Gacha_Prob>();
	public List<BaseStore_Gacha_Result> BaseStore_Gacha_Results = new List<BaseStore_Gacha_Result>();
	public List<BaseStore_Honor> BaseStore_Honors = new List<BaseStore_Honor>();
	public List<BaseStore_Monthly> BaseStore_Monthlys = new List<BaseStore_Monthly>();
	 public Dictionary<int, BaseStore_Monthly> BaseStore_Monthlys_MonthlyID = new Dictionary<int, BaseStore_Monthly>();
	public List<BaseVip> BaseVips = new List<BaseVip>();
	public List<BaseVip_Reward> BaseVip_Rewards = new List<BaseVip_Reward>();
	public List<BaseVip_Effect> BaseVip_Effects = new List<BaseVip_Effect>();
	public List<BaseOnceitem_Mode_List> BaseOnceitem_Mode_Lists = new List<BaseOnceitem_Mode_List>();
	public List<BaseOnceitem_Random_Group> BaseOnceitem_Random_Groups = new List<BaseOnceitem_Random_Group>();
	public List<BaseOnceitem_List> BaseOnceitem_Lists = new List<BaseOnceitem_List>();
	 public Dictionary<int, BaseOnceitem_List> BaseOnceitem_Lists_ID = new Dictionary<int, BaseOnceitem_List>();

/// <summary>
/// Passes path straight to BaseDataManager and does no work of its own. In C#, field initializers
/// run before the base constructor, so every collection above already exists while
/// BaseDataManager's constructor runs.
/// </summary>
public DataManager(string path) : base(path)
{
}
#region Data Load

/// <summary>
/// Loads one table per call: versionData.Name selects the case and reader supplies the rows.
/// Nothing is returned; the only effect is on the table's fields. Parse errors (FormatException,
/// OverflowException) and duplicate keys (ArgumentException) propagate to the caller. By then the
/// table's collections have already been swapped for new ones, so the table is left holding only
/// the rows read before the failure. Each matching case reads until Read() returns false, so the
/// reader is exhausted on return.
/// </summary>
public override void OnLoadData(VersionData versionData, XmlReader reader)
{
    // Names are lowercased before matching, so "BT_Character" and "bt_character" both select the
    // same case. A name that no case lists falls through the switch, which has no default. In that
    // case nothing is read, the reader is not advanced, and no field changes. A null Name throws
    // NullReferenceException at ToLower before any table is touched.
    switch (versionData.Name.ToLower())
    {
	  // Every case follows the pattern shown here. It resets the table's collections, scans every
	  // node, turns each element whose name equals the row type into a new object, and adds it to
	  // the list and, where one exists, the keyed dictionary. Attributes are fetched by name, so
	  // their order in the XML does not matter, and attributes that no line asks for are ignored.
	  case "bt_skill_levelup_cost":
		{
			// Assigning fresh collections drops every row from an earlier load of this table. If
			// the input holds no BaseSkill_Levelup_Cost element, both collections end up empty,
			// not null.
			BaseSkill_Levelup_Costs = new List<BaseSkill_Levelup_Cost>();
			BaseSkill_Levelup_Costs_Id = new Dictionary<int, BaseSkill_Levelup_Cost>();
			// Read() walks every node to the end of the input, not only to the end of the table's
			// root element. Any matching element anywhere in the reader becomes a row, including
			// one nested inside another element. The loop ends only when Read() returns false.
			while ( reader.Read() ) 
	        {
	            // Only start tags and self-closing tags pass this test. End tags, text,
	            // whitespace, comments and the XML declaration are stepped over without effect.
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					// The comparison is exact and case-sensitive against the qualified name. A
					// differently cased tag, or one written with a namespace prefix, is skipped as
					// if it were unrelated markup.
					if ( reader.Name == "BaseSkill_Levelup_Cost" )
					{
						BaseSkill_Levelup_Cost data = new BaseSkill_Levelup_Cost();
						// MoveToAttribute returns false when the attribute is absent, and the
						// field then keeps whatever value the new object was created with. When it
						// returns true, the reader sits on the attribute. The next Read() still
						// moves on past the element, so this does not disturb the loop.
						// Convert.ToInt32 parses with the current culture: "120" gives 120 and "
						// -5 " gives -5. An empty value, "1.0" or "1,000" throws FormatException,
						// and "3000000000" throws OverflowException.
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "SkillLevelUpGameMoneyValue" ) )
							data.SkillLevelUpGameMoneyValue = Convert.ToInt32(reader.GetAttribute("SkillLevelUpGameMoneyValue"));
						// The row is added only after all of its attributes have parsed. If any
						// attribute above throws, this row joins neither collection, while earlier
						// rows stay. The list is filled before the dictionary, so a failure on the
						// next line leaves the row in the list only.
						BaseSkill_Levelup_Costs.Add( data );
						// Dictionary.Add throws ArgumentException when an Id repeats. With two
						// rows both carrying Id="3", the first joins both collections and the
						// second joins the list only; the exception then ends the table. Two rows
						// that both lack Id collide the same way on whatever Id a new object
						// starts with.
						BaseSkill_Levelup_Costs_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // Keyed by ID in capitals, unlike the Id of neighbouring tables. Attribute lookup is
	  // case-sensitive, so an element that carries Id instead leaves the field unset. Every such
	  // row then collides in BaseCharacter_Costumes_ID on the initial value.
	  case "bt_character_costume":
		{
			BaseCharacter_Costumes = new List<BaseCharacter_Costume>();
			BaseCharacter_Costumes_ID = new Dictionary<int, BaseCharacter_Costume>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Costume" )
					{
						BaseCharacter_Costume data = new BaseCharacter_Costume();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "CostumeName" ) )
							data.CostumeName = reader.GetAttribute("CostumeName");
						if ( reader.MoveToAttribute( "CostumeDesc" ) )
							data.CostumeDesc = reader.GetAttribute("CostumeDesc");
						if ( reader.MoveToAttribute( "CharacterID" ) )
							data.CharacterID = Convert.ToInt32(reader.GetAttribute("CharacterID"));
						if ( reader.MoveToAttribute( "CostTypeLocked" ) )
							data.CostTypeLocked = Convert.ToInt32(reader.GetAttribute("CostTypeLocked"));
						if ( reader.MoveToAttribute( "CostValueLocked" ) )
							data.CostValueLocked = Convert.ToInt32(reader.GetAttribute("CostValueLocked"));
						if ( reader.MoveToAttribute( "UnlockGrade" ) )
							data.UnlockGrade = Convert.ToInt32(reader.GetAttribute("UnlockGrade"));
						if ( reader.MoveToAttribute( "CostType" ) )
							data.CostType = Convert.ToInt32(reader.GetAttribute("CostType"));
						if ( reader.MoveToAttribute( "CostValue" ) )
							data.CostValue = Convert.ToInt32(reader.GetAttribute("CostValue"));
						if ( reader.MoveToAttribute( "EffectType" ) )
							data.EffectType = Convert.ToInt32(reader.GetAttribute("EffectType"));
						if ( reader.MoveToAttribute( "EffectList" ) )
							data.EffectList = Convert.ToInt32(reader.GetAttribute("EffectList"));
						if ( reader.MoveToAttribute( "EffectValue" ) )
							data.EffectValue = Convert.ToInt32(reader.GetAttribute("EffectValue"));
						if ( reader.MoveToAttribute( "CostumeAssetId" ) )
							data.CostumeAssetId = reader.GetAttribute("CostumeAssetId");
						BaseCharacter_Costumes.Add( data );
						BaseCharacter_Costumes_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // Fills BaseCharacters and its Id index. Every numeric column in this table goes through
	  // Convert.ToInt32. A value such as MaxLv="50.0" therefore throws FormatException and stops
	  // the load; the characters read before it remain in both collections.
	  case "bt_character":
		{
			BaseCharacters = new List<BaseCharacter>();
			BaseCharacters_Id = new Dictionary<int, BaseCharacter>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter" )
					{
						BaseCharacter data = new BaseCharacter();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "CharGroup" ) )
							data.CharGroup = Convert.ToInt32(reader.GetAttribute("CharGroup"));
						if ( reader.MoveToAttribute( "Asset" ) )
							data.Asset = reader.GetAttribute("Asset");
						if ( reader.MoveToAttribute( "Icon" ) )
							data.Icon = reader.GetAttribute("Icon");
						if ( reader.MoveToAttribute( "SoulIcon" ) )
							data.SoulIcon = reader.GetAttribute("SoulIcon");
						if ( reader.MoveToAttribute( "Name" ) )
							data.Name = reader.GetAttribute("Name");
						if ( reader.MoveToAttribute( "CharSDFlag" ) )
							data.CharSDFlag = Convert.ToInt32(reader.GetAttribute("CharSDFlag"));
						if ( reader.MoveToAttribute( "MaxLv" ) )
							data.MaxLv = Convert.ToInt32(reader.GetAttribute("MaxLv"));
						if ( reader.MoveToAttribute( "CharSoulCount" ) )
							data.CharSoulCount = Convert.ToInt32(reader.GetAttribute("CharSoulCount"));
						if ( reader.MoveToAttribute( "LevelEffectKey" ) )
							data.LevelEffectKey = Convert.ToInt32(reader.GetAttribute("LevelEffectKey"));
						if ( reader.MoveToAttribute( "GradeMin" ) )
							data.GradeMin = Convert.ToInt32(reader.GetAttribute("GradeMin"));
						if ( reader.MoveToAttribute( "GradeMax" ) )
							data.GradeMax = Convert.ToInt32(reader.GetAttribute("GradeMax"));
						if ( reader.MoveToAttribute( "GradeEffectKey" ) )
							data.GradeEffectKey = Convert.ToInt32(reader.GetAttribute("GradeEffectKey"));
						if ( reader.MoveToAttribute( "SoulNumKey" ) )
							data.SoulNumKey = Convert.ToInt32(reader.GetAttribute("SoulNumKey"));
						if ( reader.MoveToAttribute( "SkillId" ) )
							data.SkillId = Convert.ToInt32(reader.GetAttribute("SkillId"));
						if ( reader.MoveToAttribute( "SkillUnlock" ) )
							data.SkillUnlock = Convert.ToInt32(reader.GetAttribute("SkillUnlock"));
						if ( reader.MoveToAttribute( "WhereGetFlag" ) )
							data.WhereGetFlag = Convert.ToInt32(reader.GetAttribute("WhereGetFlag"));
						BaseCharacters.Add( data );
						// A repeated character Id ends the load here. The rows before it stay
						// indexed, and the repeated row stays in the list only.
						BaseCharacters_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // List-only table: no dictionary is built, so rows may share an Id without any error.
	  // Finding a row means scanning BaseEquip_Lists, whose order is the order of the elements in
	  // the input.
	  case "bt_equip_list":
		{
			BaseEquip_Lists = new List<BaseEquip_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseEquip_List" )
					{
						BaseEquip_List data = new BaseEquip_List();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "EquipMixKey" ) )
							data.EquipMixKey = Convert.ToInt32(reader.GetAttribute("EquipMixKey"));
						if ( reader.MoveToAttribute( "EquipGrade" ) )
							data.EquipGrade = Convert.ToInt32(reader.GetAttribute("EquipGrade"));
						if ( reader.MoveToAttribute( "CostType" ) )
							data.CostType = Convert.ToInt32(reader.GetAttribute("CostType"));
						if ( reader.MoveToAttribute( "CostValue" ) )
							data.CostValue = Convert.ToInt32(reader.GetAttribute("CostValue"));
						// CostRate is the only fractional column in this table. It is parsed as a
						// double with the invariant culture, so "1.5" means one and a half on any
						// device locale, and "1,5" is not read as 1.5. The double is then narrowed
						// to float, so "0.1" is stored as the nearest float value. An empty value
						// throws FormatException.
						if ( reader.MoveToAttribute( "CostRate" ) )
							data.CostRate = (float)Convert.ToDouble(reader.GetAttribute("CostRate"), CultureInfo.InvariantCulture);
						if ( reader.MoveToAttribute( "EquipSlot" ) )
							data.EquipSlot = Convert.ToInt32(reader.GetAttribute("EquipSlot"));
						if ( reader.MoveToAttribute( "EquipEnchantKey" ) )
							data.EquipEnchantKey = Convert.ToInt32(reader.GetAttribute("EquipEnchantKey"));
						if ( reader.MoveToAttribute( "EquipMixGroupID" ) )
							data.EquipMixGroupID = Convert.ToInt32(reader.GetAttribute("EquipMixGroupID"));
						if ( reader.MoveToAttribute( "EquipMixCostType" ) )
							data.EquipMixCostType = Convert.ToInt32(reader.GetAttribute("EquipMixCostType"));
						if ( reader.MoveToAttribute( "EquipMixCostValue" ) )
							data.EquipMixCostValue = Convert.ToInt32(reader.GetAttribute("EquipMixCostValue"));
						if ( reader.MoveToAttribute( "EquipEnchantMax" ) )
							data.EquipEnchantMax = Convert.ToInt32(reader.GetAttribute("EquipEnchantMax"));
						if ( reader.MoveToAttribute( "EquipExp" ) )
							data.EquipExp = Convert.ToInt32(reader.GetAttribute("EquipExp"));
						if ( reader.MoveToAttribute( "BuyCostType" ) )
							data.BuyCostType = Convert.ToInt32(reader.GetAttribute("BuyCostType"));
						if ( reader.MoveToAttribute( "BuyCostValue" ) )
							data.BuyCostValue = Convert.ToInt32(reader.GetAttribute("BuyCostValue"));
						if ( reader.MoveToAttribute( "SellCostValue" ) )
							data.SellCostValue = Convert.ToInt32(reader.GetAttribute("SellCostValue"));
						// EquipName, EquipDesc and EquipAsset are the only text columns in this
						// row. All the cost, slot and enchant columns are whole numbers, and a
						// fractional value there throws.
						if ( reader.MoveToAttribute( "EquipName" ) )
							data.EquipName = reader.GetAttribute("EquipName");
						if ( reader.MoveToAttribute( "EquipDesc" ) )
							data.EquipDesc = reader.GetAttribute("EquipDesc");
						if ( reader.MoveToAttribute( "EquipAsset" ) )
							data.EquipAsset = reader.GetAttribute("EquipAsset");
						BaseEquip_Lists.Add( data );
					}
				}
			}
		}
		break;
	  // Reads three option slots, each made of a type, an effect id and a value column numbered 1
	  // to 3. A slot whose attributes are absent keeps the values the new object starts with. No
	  // index is built.
	  case "bt_equip_effect":
		{
			BaseEquip_Effects = new List<BaseEquip_Effect>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseEquip_Effect" )
					{
						BaseEquip_Effect data = new BaseEquip_Effect();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "EquipEnchant" ) )
							data.EquipEnchant = Convert.ToInt32(reader.GetAttribute("EquipEnchant"));
						if ( reader.MoveToAttribute( "EquipExp" ) )
							data.EquipExp = Convert.ToInt32(reader.GetAttribute("EquipExp"));
						if ( reader.MoveToAttribute( "EquipExpSum" ) )
							data.EquipExpSum = Convert.ToInt32(reader.GetAttribute("EquipExpSum"));
						// Each numbered option attribute is fetched by its exact name. Adding a
						// fourth slot to the data has no effect unless matching lines and fields
						// are added here.
						if ( reader.MoveToAttribute( "OptionType1" ) )
							data.OptionType1 = Convert.ToInt32(reader.GetAttribute("OptionType1"));
						if ( reader.MoveToAttribute( "OptionEffectID1" ) )
							data.OptionEffectID1 = Convert.ToInt32(reader.GetAttribute("OptionEffectID1"));
						if ( reader.MoveToAttribute( "OptionValue1" ) )
							data.OptionValue1 = Convert.ToInt32(reader.GetAttribute("OptionValue1"));
						if ( reader.MoveToAttribute( "OptionType2" ) )
							data.OptionType2 = Convert.ToInt32(reader.GetAttribute("OptionType2"));
						if ( reader.MoveToAttribute( "OptionEffectID2" ) )
							data.OptionEffectID2 = Convert.ToInt32(reader.GetAttribute("OptionEffectID2"));
						if ( reader.MoveToAttribute( "OptionValue2" ) )
							data.OptionValue2 = Convert.ToInt32(reader.GetAttribute("OptionValue2"));
						if ( reader.MoveToAttribute( "OptionType3" ) )
							data.OptionType3 = Convert.ToInt32(reader.GetAttribute("OptionType3"));
						if ( reader.MoveToAttribute( "OptionEffectID3" ) )
							data.OptionEffectID3 = Convert.ToInt32(reader.GetAttribute("OptionEffectID3"));
						if ( reader.MoveToAttribute( "OptionValue3" ) )
							data.OptionValue3 = Convert.ToInt32(reader.GetAttribute("OptionValue3"));
						BaseEquip_Effects.Add( data );
					}
				}
			}
		}
		break;
	  // Three integer columns per row, with no index. EquipMixResultRate is parsed as an integer,
	  // so a fractional rate such as "12.5" in the data throws FormatException rather than being
	  // rounded.
	  case "bt_equip_mix":
		{
			BaseEquip_Mixs = new List<BaseEquip_Mix>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseEquip_Mix" )
					{
						BaseEquip_Mix data = new BaseEquip_Mix();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "EquipMixResultID" ) )
							data.EquipMixResultID = Convert.ToInt32(reader.GetAttribute("EquipMixResultID"));
						if ( reader.MoveToAttribute( "EquipMixResultRate" ) )
							data.EquipMixResultRate = Convert.ToInt32(reader.GetAttribute("EquipMixResultRate"));
						BaseEquip_Mixs.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. ExpSum is read as its own column and is not computed from Exp here, so any
	  // relation between the two comes from the data alone.
	  case "bt_player_level_exp":
		{
			BasePlayer_Level_Exps = new List<BasePlayer_Level_Exp>();
			BasePlayer_Level_Exps_Id = new Dictionary<int, BasePlayer_Level_Exp>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BasePlayer_Level_Exp" )
					{
						BasePlayer_Level_Exp data = new BasePlayer_Level_Exp();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Exp" ) )
							data.Exp = Convert.ToInt32(reader.GetAttribute("Exp"));
						if ( reader.MoveToAttribute( "ExpSum" ) )
							data.ExpSum = Convert.ToInt32(reader.GetAttribute("ExpSum"));
						if ( reader.MoveToAttribute( "ScoreBuff" ) )
							data.ScoreBuff = Convert.ToInt32(reader.GetAttribute("ScoreBuff"));
						BasePlayer_Level_Exps.Add( data );
						// Lookups for a player level go through this Id dictionary. A level
						// missing from the input has no entry, and the indexer throws
						// KeyNotFoundException for it.
						BasePlayer_Level_Exps_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // A two-column table with an Id index. The index needs each Id to appear at most once, or
	  // Add stops the load.
	  case "bt_character_random_level_up":
		{
			BaseCharacter_Random_Level_Ups = new List<BaseCharacter_Random_Level_Up>();
			BaseCharacter_Random_Level_Ups_Id = new Dictionary<int, BaseCharacter_Random_Level_Up>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Random_Level_Up" )
					{
						BaseCharacter_Random_Level_Up data = new BaseCharacter_Random_Level_Up();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Exp" ) )
							data.Exp = Convert.ToInt32(reader.GetAttribute("Exp"));
						BaseCharacter_Random_Level_Ups.Add( data );
						BaseCharacter_Random_Level_Ups_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // The attribute is spelled Expsum here, not ExpSum as in bt_player_level_exp. Because
	  // attribute names are case-sensitive, an input written ExpSum leaves this field unset and
	  // raises no error.
	  case "bt_character_level_exp":
		{
			BaseCharacter_Level_Exps = new List<BaseCharacter_Level_Exp>();
			BaseCharacter_Level_Exps_Id = new Dictionary<int, BaseCharacter_Level_Exp>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Level_Exp" )
					{
						BaseCharacter_Level_Exp data = new BaseCharacter_Level_Exp();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Exp" ) )
							data.Exp = Convert.ToInt32(reader.GetAttribute("Exp"));
						if ( reader.MoveToAttribute( "Expsum" ) )
							data.Expsum = Convert.ToInt32(reader.GetAttribute("Expsum"));
						if ( reader.MoveToAttribute( "RandLvCost" ) )
							data.RandLvCost = Convert.ToInt32(reader.GetAttribute("RandLvCost"));
						BaseCharacter_Level_Exps.Add( data );
						BaseCharacter_Level_Exps_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // A list-only table of stat columns. Id is read but not indexed, so several rows may share
	  // an Id. A caller that needs a single row must filter the list, for example on Id and Level
	  // together.
	  case "bt_character_level_effect":
		{
			BaseCharacter_Level_Effects = new List<BaseCharacter_Level_Effect>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Level_Effect" )
					{
						BaseCharacter_Level_Effect data = new BaseCharacter_Level_Effect();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Level" ) )
							data.Level = Convert.ToInt32(reader.GetAttribute("Level"));
						if ( reader.MoveToAttribute( "Sing" ) )
							data.Sing = Convert.ToInt32(reader.GetAttribute("Sing"));
						if ( reader.MoveToAttribute( "Mental" ) )
							data.Mental = Convert.ToInt32(reader.GetAttribute("Mental"));
						if ( reader.MoveToAttribute( "Hp" ) )
							data.Hp = Convert.ToInt32(reader.GetAttribute("Hp"));
						if ( reader.MoveToAttribute( "Sense" ) )
							data.Sense = Convert.ToInt32(reader.GetAttribute("Sense"));
						if ( reader.MoveToAttribute( "Adlib" ) )
							data.Adlib = Convert.ToInt32(reader.GetAttribute("Adlib"));
						if ( reader.MoveToAttribute( "PotenRate" ) )
							data.PotenRate = Convert.ToInt32(reader.GetAttribute("PotenRate"));
						if ( reader.MoveToAttribute( "PotenValue" ) )
							data.PotenValue = Convert.ToInt32(reader.GetAttribute("PotenValue"));
						if ( reader.MoveToAttribute( "ScoreBuff" ) )
							data.ScoreBuff = Convert.ToInt32(reader.GetAttribute("ScoreBuff"));
						BaseCharacter_Level_Effects.Add( data );
					}
				}
			}
		}
		break;
	  // Repeats the level-effect stat columns and adds grade, cap and attribute columns: sixteen
	  // attributes, all integers, with no index. A row that lacks any of them still loads with
	  // that field at its initial value.
	  case "bt_character_grade_effect":
		{
			BaseCharacter_Grade_Effects = new List<BaseCharacter_Grade_Effect>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Grade_Effect" )
					{
						BaseCharacter_Grade_Effect data = new BaseCharacter_Grade_Effect();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Grade" ) )
							data.Grade = Convert.ToInt32(reader.GetAttribute("Grade"));
						if ( reader.MoveToAttribute( "LevelMax" ) )
							data.LevelMax = Convert.ToInt32(reader.GetAttribute("LevelMax"));
						if ( reader.MoveToAttribute( "Sing" ) )
							data.Sing = Convert.ToInt32(reader.GetAttribute("Sing"));
						if ( reader.MoveToAttribute( "Mental" ) )
							data.Mental = Convert.ToInt32(reader.GetAttribute("Mental"));
						if ( reader.MoveToAttribute( "Hp" ) )
							data.Hp = Convert.ToInt32(reader.GetAttribute("Hp"));
						if ( reader.MoveToAttribute( "Sense" ) )
							data.Sense = Convert.ToInt32(reader.GetAttribute("Sense"));
						if ( reader.MoveToAttribute( "Adlib" ) )
							data.Adlib = Convert.ToInt32(reader.GetAttribute("Adlib"));
						if ( reader.MoveToAttribute( "PotenRate" ) )
							data.PotenRate = Convert.ToInt32(reader.GetAttribute("PotenRate"));
						if ( reader.MoveToAttribute( "PotenValue" ) )
							data.PotenValue = Convert.ToInt32(reader.GetAttribute("PotenValue"));
						if ( reader.MoveToAttribute( "ScoreBuff" ) )
							data.ScoreBuff = Convert.ToInt32(reader.GetAttribute("ScoreBuff"));
						if ( reader.MoveToAttribute( "AttrId" ) )
							data.AttrId = Convert.ToInt32(reader.GetAttribute("AttrId"));
						if ( reader.MoveToAttribute( "AttrValue" ) )
							data.AttrValue = Convert.ToInt32(reader.GetAttribute("AttrValue"));
						if ( reader.MoveToAttribute( "SingMax" ) )
							data.SingMax = Convert.ToInt32(reader.GetAttribute("SingMax"));
						if ( reader.MoveToAttribute( "HpMax" ) )
							data.HpMax = Convert.ToInt32(reader.GetAttribute("HpMax"));
						if ( reader.MoveToAttribute( "AttrMax" ) )
							data.AttrMax = Convert.ToInt32(reader.GetAttribute("AttrMax"));
						BaseCharacter_Grade_Effects.Add( data );
					}
				}
			}
		}
		break;
	  // Five integer columns and no index. Rows with the same Grade all load side by side; nothing
	  // here merges them.
	  case "bt_character_soul":
		{
			BaseCharacter_Souls = new List<BaseCharacter_Soul>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Soul" )
					{
						BaseCharacter_Soul data = new BaseCharacter_Soul();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "Grade" ) )
							data.Grade = Convert.ToInt32(reader.GetAttribute("Grade"));
						if ( reader.MoveToAttribute( "Soulnum" ) )
							data.Soulnum = Convert.ToInt32(reader.GetAttribute("Soulnum"));
						if ( reader.MoveToAttribute( "MoneyType" ) )
							data.MoneyType = Convert.ToInt32(reader.GetAttribute("MoneyType"));
						if ( reader.MoveToAttribute( "MoneyValue" ) )
							data.MoneyValue = Convert.ToInt32(reader.GetAttribute("MoneyValue"));
						BaseCharacter_Souls.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. SkillName, Skill_Desc and SkillIcon are text. Every other column goes
	  // through Convert.ToInt32, so each value, add, max, rate and condition column must hold a
	  // whole number in the data.
	  case "bt_character_skill_list":
		{
			BaseCharacter_Skill_Lists = new List<BaseCharacter_Skill_List>();
			BaseCharacter_Skill_Lists_Id = new Dictionary<int, BaseCharacter_Skill_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCharacter_Skill_List" )
					{
						BaseCharacter_Skill_List data = new BaseCharacter_Skill_List();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "SkillName" ) )
							data.SkillName = reader.GetAttribute("SkillName");
						if ( reader.MoveToAttribute( "Skill_Desc" ) )
							data.Skill_Desc = reader.GetAttribute("Skill_Desc");
						if ( reader.MoveToAttribute( "SkillEffectApplyType" ) )
							data.SkillEffectApplyType = Convert.ToInt32(reader.GetAttribute("SkillEffectApplyType"));
						if ( reader.MoveToAttribute( "SkillEffect" ) )
							data.SkillEffect = Convert.ToInt32(reader.GetAttribute("SkillEffect"));
						if ( reader.MoveToAttribute( "SkillEffectValue" ) )
							data.SkillEffectValue = Convert.ToInt32(reader.GetAttribute("SkillEffectValue"));
						if ( reader.MoveToAttribute( "SkillEffectValueAdd" ) )
							data.SkillEffectValueAdd = Convert.ToInt32(reader.GetAttribute("SkillEffectValueAdd"));
						if ( reader.MoveToAttribute( "SkillEffectValueMax" ) )
							data.SkillEffectValueMax = Convert.ToInt32(reader.GetAttribute("SkillEffectValueMax"));
						if ( reader.MoveToAttribute( "ApplyTime" ) )
							data.ApplyTime = Convert.ToInt32(reader.GetAttribute("ApplyTime"));
						if ( reader.MoveToAttribute( "SkillEffectRate" ) )
							data.SkillEffectRate = Convert.ToInt32(reader.GetAttribute("SkillEffectRate"));
						if ( reader.MoveToAttribute( "SkillEffectRateAdd" ) )
							data.SkillEffectRateAdd = Convert.ToInt32(reader.GetAttribute("SkillEffectRateAdd"));
						if ( reader.MoveToAttribute( "SkillEffectRateMax" ) )
							data.SkillEffectRateMax = Convert.ToInt32(reader.GetAttribute("SkillEffectRateMax"));
						if ( reader.MoveToAttribute( "SkillCondition" ) )
							data.SkillCondition = Convert.ToInt32(reader.GetAttribute("SkillCondition"));
						if ( reader.MoveToAttribute( "SkillConditionValue" ) )
							data.SkillConditionValue = Convert.ToInt32(reader.GetAttribute("SkillConditionValue"));
						if ( reader.MoveToAttribute( "SkillApplyType" ) )
							data.SkillApplyType = Convert.ToInt32(reader.GetAttribute("SkillApplyType"));
						if ( reader.MoveToAttribute( "MoneyValue" ) )
							data.MoneyValue = Convert.ToInt32(reader.GetAttribute("MoneyValue"));
						if ( reader.MoveToAttribute( "SkillUpgradeType" ) )
							data.SkillUpgradeType = Convert.ToInt32(reader.GetAttribute("SkillUpgradeType"));
						if ( reader.MoveToAttribute( "SkillUpgradeValue" ) )
							data.SkillUpgradeValue = Convert.ToInt32(reader.GetAttribute("SkillUpgradeValue"));
						if ( reader.MoveToAttribute( "SkillIcon" ) )
							data.SkillIcon = reader.GetAttribute("SkillIcon");
						BaseCharacter_Skill_Lists.Add( data );
						// A repeated skill Id throws here after the row has joined
						// BaseCharacter_Skill_Lists. The list then ends one row longer than the
						// index.
						BaseCharacter_Skill_Lists_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. Char1 to Char5 are five separate integer fields rather than a collection. A
	  // row that names fewer characters leaves the unused slots at their initial value.
	  case "bt_team_skill":
		{
			BaseTeam_Skills = new List<BaseTeam_Skill>();
			BaseTeam_Skills_Id = new Dictionary<int, BaseTeam_Skill>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseTeam_Skill" )
					{
						BaseTeam_Skill data = new BaseTeam_Skill();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "SkillId" ) )
							data.SkillId = Convert.ToInt32(reader.GetAttribute("SkillId"));
						if ( reader.MoveToAttribute( "Char1" ) )
							data.Char1 = Convert.ToInt32(reader.GetAttribute("Char1"));
						if ( reader.MoveToAttribute( "Char2" ) )
							data.Char2 = Convert.ToInt32(reader.GetAttribute("Char2"));
						if ( reader.MoveToAttribute( "Char3" ) )
							data.Char3 = Convert.ToInt32(reader.GetAttribute("Char3"));
						if ( reader.MoveToAttribute( "Char4" ) )
							data.Char4 = Convert.ToInt32(reader.GetAttribute("Char4"));
						if ( reader.MoveToAttribute( "Char5" ) )
							data.Char5 = Convert.ToInt32(reader.GetAttribute("Char5"));
						BaseTeam_Skills.Add( data );
						BaseTeam_Skills_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // List only. Attribute names are fetched exactly as written, including SkillEffectID2,
	  // SkillType3 and SkillValue4. Renaming a column in the data requires changing the matching
	  // string here, or the field silently stays unset.
	  case "bt_team_skill_effect":
		{
			BaseTeam_Skill_Effects = new List<BaseTeam_Skill_Effect>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseTeam_Skill_Effect" )
					{
						BaseTeam_Skill_Effect data = new BaseTeam_Skill_Effect();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "SkillEffectID" ) )
							data.SkillEffectID = Convert.ToInt32(reader.GetAttribute("SkillEffectID"));
						if ( reader.MoveToAttribute( "SkillType" ) )
							data.SkillType = Convert.ToInt32(reader.GetAttribute("SkillType"));
						if ( reader.MoveToAttribute( "SkillValue" ) )
							data.SkillValue = Convert.ToInt32(reader.GetAttribute("SkillValue"));
						if ( reader.MoveToAttribute( "SkillEffectID2" ) )
							data.SkillEffectID2 = Convert.ToInt32(reader.GetAttribute("SkillEffectID2"));
						if ( reader.MoveToAttribute( "SkillType3" ) )
							data.SkillType3 = Convert.ToInt32(reader.GetAttribute("SkillType3"));
						if ( reader.MoveToAttribute( "SkillValue4" ) )
							data.SkillValue4 = Convert.ToInt32(reader.GetAttribute("SkillValue4"));
						if ( reader.MoveToAttribute( "SkillDesc" ) )
							data.SkillDesc = reader.GetAttribute("SkillDesc");
						BaseTeam_Skill_Effects.Add( data );
					}
				}
			}
		}
		break;
	  // List only. The coordinate and size columns, including the rim-light ones, are integers, so
	  // a fractional pixel value throws FormatException. CostumeType is copied as a string and is
	  // not parsed.
	  case "bt_char_for_art":
		{
			BaseChar_For_Arts = new List<BaseChar_For_Art>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseChar_For_Art" )
					{
						BaseChar_For_Art data = new BaseChar_For_Art();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "CoordinateX" ) )
							data.CoordinateX = Convert.ToInt32(reader.GetAttribute("CoordinateX"));
						if ( reader.MoveToAttribute( "CoordinateY" ) )
							data.CoordinateY = Convert.ToInt32(reader.GetAttribute("CoordinateY"));
						if ( reader.MoveToAttribute( "WidthSize" ) )
							data.WidthSize = Convert.ToInt32(reader.GetAttribute("WidthSize"));
						if ( reader.MoveToAttribute( "HeightSize" ) )
							data.HeightSize = Convert.ToInt32(reader.GetAttribute("HeightSize"));
						if ( reader.MoveToAttribute( "RimLightCoordinateX" ) )
							data.RimLightCoordinateX = Convert.ToInt32(reader.GetAttribute("RimLightCoordinateX"));
						if ( reader.MoveToAttribute( "RimLightCoordinateY" ) )
							data.RimLightCoordinateY = Convert.ToInt32(reader.GetAttribute("RimLightCoordinateY"));
						if ( reader.MoveToAttribute( "RimLightWidthSize" ) )
							data.RimLightWidthSize = Convert.ToInt32(reader.GetAttribute("RimLightWidthSize"));
						if ( reader.MoveToAttribute( "RimLightHeightSize" ) )
							data.RimLightHeightSize = Convert.ToInt32(reader.GetAttribute("RimLightHeightSize"));
						if ( reader.MoveToAttribute( "ScopeRate" ) )
							data.ScopeRate = Convert.ToInt32(reader.GetAttribute("ScopeRate"));
						if ( reader.MoveToAttribute( "CostumeType" ) )
							data.CostumeType = reader.GetAttribute("CostumeType");
						BaseChar_For_Arts.Add( data );
					}
				}
			}
		}
		break;
	  // String-keyed table: Id is copied raw with no parsing or trimming. IngameConfigValue goes
	  // through Convert.ToInt32, so a value such as "0.5" throws FormatException and ends the
	  // load.
	  case "bt_ingame_config":
		{
			BaseIngame_Configs = new List<BaseIngame_Config>();
			BaseIngame_Configs_Id = new Dictionary<string, BaseIngame_Config>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseIngame_Config" )
					{
						BaseIngame_Config data = new BaseIngame_Config();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = reader.GetAttribute("Id");
						if ( reader.MoveToAttribute( "IngameConfigValue" ) )
							data.IngameConfigValue = Convert.ToInt32(reader.GetAttribute("IngameConfigValue"));
						BaseIngame_Configs.Add( data );
						// If Id is absent and the field stays null, Add throws
						// ArgumentNullException. A repeated Id throws ArgumentException instead.
						BaseIngame_Configs_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // List only, and the table has no key column at all. Rows stay in document order, which is
	  // the only order BaseCombos has, since nothing here sorts by ComboMin or checks that ranges
	  // do not overlap.
	  case "bt_combo":
		{
			BaseCombos = new List<BaseCombo>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseCombo" )
					{
						BaseCombo data = new BaseCombo();
						if ( reader.MoveToAttribute( "ComboMin" ) )
							data.ComboMin = Convert.ToInt32(reader.GetAttribute("ComboMin"));
						if ( reader.MoveToAttribute( "ComboMax" ) )
							data.ComboMax = Convert.ToInt32(reader.GetAttribute("ComboMax"));
						if ( reader.MoveToAttribute( "BonusScore" ) )
							data.BonusScore = Convert.ToInt32(reader.GetAttribute("BonusScore"));
						BaseCombos.Add( data );
					}
				}
			}
		}
		break;
	  // List only; ID is read but not indexed. GiftAssetID is text even though its name ends in
	  // ID, so any value loads, numeric or not.
	  case "bt_monthlyreward":
		{
			BaseMonthlyrewards = new List<BaseMonthlyreward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseMonthlyreward" )
					{
						BaseMonthlyreward data = new BaseMonthlyreward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MonthlyType" ) )
							data.MonthlyType = Convert.ToInt32(reader.GetAttribute("MonthlyType"));
						if ( reader.MoveToAttribute( "DayCount" ) )
							data.DayCount = Convert.ToInt32(reader.GetAttribute("DayCount"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardGiftType" ) )
							data.RewardGiftType = Convert.ToInt32(reader.GetAttribute("RewardGiftType"));
						if ( reader.MoveToAttribute( "RewardGiftValue" ) )
							data.RewardGiftValue = Convert.ToInt32(reader.GetAttribute("RewardGiftValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						if ( reader.MoveToAttribute( "GiftText" ) )
							data.GiftText = reader.GetAttribute("GiftText");
						if ( reader.MoveToAttribute( "GiftAsset" ) )
							data.GiftAsset = reader.GetAttribute("GiftAsset");
						if ( reader.MoveToAttribute( "GiftAssetID" ) )
							data.GiftAssetID = reader.GetAttribute("GiftAssetID");
						BaseMonthlyrewards.Add( data );
					}
				}
			}
		}
		break;
	  // A per-asset list with the AssetId string and the AssetVersion integer. No index is built,
	  // so an AssetId repeated in the data yields two rows, and a lookup has to choose between
	  // them.
	  case "bt_abpatchdata_ios":
		{
			BaseAbpatchdata_Ioss = new List<BaseAbpatchdata_Ios>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseAbpatchdata_Ios" )
					{
						BaseAbpatchdata_Ios data = new BaseAbpatchdata_Ios();
						if ( reader.MoveToAttribute( "AssetId" ) )
							data.AssetId = reader.GetAttribute("AssetId");
						if ( reader.MoveToAttribute( "AssetVersion" ) )
							data.AssetVersion = Convert.ToInt32(reader.GetAttribute("AssetVersion"));
						BaseAbpatchdata_Ioss.Add( data );
					}
				}
			}
		}
		break;
	  // Same two columns and handling as the iOS case, but filling its own list. Loading one
	  // platform's table leaves the other platform's list as it was.
	  case "bt_abpatchdata_android":
		{
			BaseAbpatchdata_Androids = new List<BaseAbpatchdata_Android>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseAbpatchdata_Android" )
					{
						BaseAbpatchdata_Android data = new BaseAbpatchdata_Android();
						if ( reader.MoveToAttribute( "AssetId" ) )
							data.AssetId = reader.GetAttribute("AssetId");
						if ( reader.MoveToAttribute( "AssetVersion" ) )
							data.AssetVersion = Convert.ToInt32(reader.GetAttribute("AssetVersion"));
						BaseAbpatchdata_Androids.Add( data );
					}
				}
			}
		}
		break;
	  // An Id and one text column, list only. BaseProgresstexts keeps the input order, and Ids are
	  // not checked for uniqueness.
	  case "bt_progresstext":
		{
			BaseProgresstexts = new List<BaseProgresstext>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseProgresstext" )
					{
						BaseProgresstext data = new BaseProgresstext();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "ProgressText" ) )
							data.ProgressText = reader.GetAttribute("ProgressText");
						BaseProgresstexts.Add( data );
					}
				}
			}
		}
		break;
	  // List only. IsFlag is parsed as an integer, so "1" and "0" load while "true" or "false" in
	  // the data throws FormatException. The delay and minimum time columns are whole numbers too.
	  case "bt_eyecatch":
		{
			BaseEyecatchs = new List<BaseEyecatch>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseEyecatch" )
					{
						BaseEyecatch data = new BaseEyecatch();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "EyeCatchImgRnd" ) )
							data.EyeCatchImgRnd = Convert.ToInt32(reader.GetAttribute("EyeCatchImgRnd"));
						if ( reader.MoveToAttribute( "EyeCatchAsset" ) )
							data.EyeCatchAsset = reader.GetAttribute("EyeCatchAsset");
						if ( reader.MoveToAttribute( "EyeCatchDelayTime" ) )
							data.EyeCatchDelayTime = Convert.ToInt32(reader.GetAttribute("EyeCatchDelayTime"));
						if ( reader.MoveToAttribute( "EyeCatchMinTime" ) )
							data.EyeCatchMinTime = Convert.ToInt32(reader.GetAttribute("EyeCatchMinTime"));
						if ( reader.MoveToAttribute( "IsFlag" ) )
							data.IsFlag = Convert.ToInt32(reader.GetAttribute("IsFlag"));
						BaseEyecatchs.Add( data );
					}
				}
			}
		}
		break;
	  // String-keyed like the in-game config case, but filling BaseGame_Configs and its own
	  // dictionary. ConfigValue must be an integer.
	  case "bt_game_config":
		{
			BaseGame_Configs = new List<BaseGame_Config>();
			BaseGame_Configs_Id = new Dictionary<string, BaseGame_Config>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseGame_Config" )
					{
						BaseGame_Config data = new BaseGame_Config();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = reader.GetAttribute("Id");
						if ( reader.MoveToAttribute( "ConfigValue" ) )
							data.ConfigValue = Convert.ToInt32(reader.GetAttribute("ConfigValue"));
						BaseGame_Configs.Add( data );
						// A null or repeated Id ends the load here, as in the in-game config case.
						BaseGame_Configs_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // Both columns stay strings. ServerList is stored exactly as the attribute text, with no
	  // splitting or trimming.
	  case "bt_game_server":
		{
			BaseGame_Servers = new List<BaseGame_Server>();
			BaseGame_Servers_Id = new Dictionary<string, BaseGame_Server>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseGame_Server" )
					{
						BaseGame_Server data = new BaseGame_Server();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = reader.GetAttribute("Id");
						if ( reader.MoveToAttribute( "ServerList" ) )
							data.ServerList = reader.GetAttribute("ServerList");
						BaseGame_Servers.Add( data );
						// Keyed by the string Id, compared case-sensitively. A repeated Id throws
						// ArgumentException after the row has joined BaseGame_Servers.
						BaseGame_Servers_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // List only. Id is read but not indexed, so several rows may carry the same Id and all of
	  // them load.
	  case "bt_reward_common":
		{
			BaseReward_Commons = new List<BaseReward_Common>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseReward_Common" )
					{
						BaseReward_Common data = new BaseReward_Common();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						BaseReward_Commons.Add( data );
					}
				}
			}
		}
		break;
	  // LinkUrl is stored with entities decoded, so an ampersand written &amp; in the XML arrives
	  // as &. LinkLocate must be an integer, or the load throws.
	  case "bt_notice":
		{
			BaseNotices = new List<BaseNotice>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseNotice" )
					{
						BaseNotice data = new BaseNotice();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "LinkLocate" ) )
							data.LinkLocate = Convert.ToInt32(reader.GetAttribute("LinkLocate"));
						if ( reader.MoveToAttribute( "LinkUrl" ) )
							data.LinkUrl = reader.GetAttribute("LinkUrl");
						BaseNotices.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. InviteCount, InviteRewardRepeat and the gift type, value and count columns
	  // are integers; the title and description are text.
	  case "bt_friends_invite_reward":
		{
			BaseFriends_Invite_Rewards = new List<BaseFriends_Invite_Reward>();
			BaseFriends_Invite_Rewards_Id = new Dictionary<int, BaseFriends_Invite_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFriends_Invite_Reward" )
					{
						BaseFriends_Invite_Reward data = new BaseFriends_Invite_Reward();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "InviteCount" ) )
							data.InviteCount = Convert.ToInt32(reader.GetAttribute("InviteCount"));
						if ( reader.MoveToAttribute( "InviteRewardRepeat" ) )
							data.InviteRewardRepeat = Convert.ToInt32(reader.GetAttribute("InviteRewardRepeat"));
						if ( reader.MoveToAttribute( "InviteRewardGiftType" ) )
							data.InviteRewardGiftType = Convert.ToInt32(reader.GetAttribute("InviteRewardGiftType"));
						if ( reader.MoveToAttribute( "InviteRewardGiftValue" ) )
							data.InviteRewardGiftValue = Convert.ToInt32(reader.GetAttribute("InviteRewardGiftValue"));
						if ( reader.MoveToAttribute( "InviteRewardGiftCount" ) )
							data.InviteRewardGiftCount = Convert.ToInt32(reader.GetAttribute("InviteRewardGiftCount"));
						if ( reader.MoveToAttribute( "InviteRewardGiftTitle" ) )
							data.InviteRewardGiftTitle = reader.GetAttribute("InviteRewardGiftTitle");
						if ( reader.MoveToAttribute( "InviteRewardGiftDesc" ) )
							data.InviteRewardGiftDesc = reader.GetAttribute("InviteRewardGiftDesc");
						BaseFriends_Invite_Rewards.Add( data );
						BaseFriends_Invite_Rewards_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. The table has five integer columns and no text.
	  case "bt_friends_share_gift":
		{
			BaseFriends_Share_Gifts = new List<BaseFriends_Share_Gift>();
			BaseFriends_Share_Gifts_Id = new Dictionary<int, BaseFriends_Share_Gift>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFriends_Share_Gift" )
					{
						BaseFriends_Share_Gift data = new BaseFriends_Share_Gift();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "ShareRewardType" ) )
							data.ShareRewardType = Convert.ToInt32(reader.GetAttribute("ShareRewardType"));
						if ( reader.MoveToAttribute( "ShareRewardGiftType" ) )
							data.ShareRewardGiftType = Convert.ToInt32(reader.GetAttribute("ShareRewardGiftType"));
						if ( reader.MoveToAttribute( "ShareRewardGiftValue" ) )
							data.ShareRewardGiftValue = Convert.ToInt32(reader.GetAttribute("ShareRewardGiftValue"));
						if ( reader.MoveToAttribute( "ShareRewardNum" ) )
							data.ShareRewardNum = Convert.ToInt32(reader.GetAttribute("ShareRewardNum"));
						BaseFriends_Share_Gifts.Add( data );
						BaseFriends_Share_Gifts_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // Indexed by Id. The gift type, value and count columns are integers, and FriendsGiftTitle
	  // and FriendsGiftDesc are text.
	  case "bt_friends_send_gift":
		{
			BaseFriends_Send_Gifts = new List<BaseFriends_Send_Gift>();
			BaseFriends_Send_Gifts_Id = new Dictionary<int, BaseFriends_Send_Gift>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFriends_Send_Gift" )
					{
						BaseFriends_Send_Gift data = new BaseFriends_Send_Gift();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "FriendsGiftType" ) )
							data.FriendsGiftType = Convert.ToInt32(reader.GetAttribute("FriendsGiftType"));
						if ( reader.MoveToAttribute( "FriendsGiftValue" ) )
							data.FriendsGiftValue = Convert.ToInt32(reader.GetAttribute("FriendsGiftValue"));
						if ( reader.MoveToAttribute( "FriendsGiftCount" ) )
							data.FriendsGiftCount = Convert.ToInt32(reader.GetAttribute("FriendsGiftCount"));
						if ( reader.MoveToAttribute( "FriendsGiftTitle" ) )
							data.FriendsGiftTitle = reader.GetAttribute("FriendsGiftTitle");
						if ( reader.MoveToAttribute( "FriendsGiftDesc" ) )
							data.FriendsGiftDesc = reader.GetAttribute("FriendsGiftDesc");
						BaseFriends_Send_Gifts.Add( data );
						BaseFriends_Send_Gifts_Id.Add( data.Id , data );
					}
				}
			}
		}
		break;
	  // List only, with FailID, FailSubId and FailDescSort as integers. FailDescSort is stored but
	  // not applied: the list keeps input order, so any ordering by it happens wherever the list
	  // is read.
	  case "bt_fail_desc":
		{
			BaseFail_Descs = new List<BaseFail_Desc>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFail_Desc" )
					{
						BaseFail_Desc data = new BaseFail_Desc();
						if ( reader.MoveToAttribute( "FailID" ) )
							data.FailID = Convert.ToInt32(reader.GetAttribute("FailID"));
						if ( reader.MoveToAttribute( "FailSubId" ) )
							data.FailSubId = Convert.ToInt32(reader.GetAttribute("FailSubId"));
						if ( reader.MoveToAttribute( "FailDescSort" ) )
							data.FailDescSort = Convert.ToInt32(reader.GetAttribute("FailDescSort"));
						if ( reader.MoveToAttribute( "FailDesc" ) )
							data.FailDesc = reader.GetAttribute("FailDesc");
						BaseFail_Descs.Add( data );
					}
				}
			}
		}
		break;
	  // List only. RankMin and RankMax are stored as read; nothing here checks that each range is
	  // ordered or that ranges do not overlap.
	  case "bt_ranking_reward":
		{
			BaseRanking_Rewards = new List<BaseRanking_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseRanking_Reward" )
					{
						BaseRanking_Reward data = new BaseRanking_Reward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "RankMin" ) )
							data.RankMin = Convert.ToInt32(reader.GetAttribute("RankMin"));
						if ( reader.MoveToAttribute( "RankMax" ) )
							data.RankMax = Convert.ToInt32(reader.GetAttribute("RankMax"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardGiftType" ) )
							data.RewardGiftType = Convert.ToInt32(reader.GetAttribute("RewardGiftType"));
						if ( reader.MoveToAttribute( "RewardGiftValue" ) )
							data.RewardGiftValue = Convert.ToInt32(reader.GetAttribute("RewardGiftValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						BaseRanking_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // The widest row type, indexed by MusicKey rather than by an Id column. Every column except
	  // MusicAsset and PatternAsset is an integer, including the star, grade and max score
	  // columns. A missing attribute keeps its initial value, so a sparse row still loads.
	  case "bt_music":
		{
			BaseMusics = new List<BaseMusic>();
			BaseMusics_MusicKey = new Dictionary<int, BaseMusic>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseMusic" )
					{
						BaseMusic data = new BaseMusic();
						if ( reader.MoveToAttribute( "MusicKey" ) )
							data.MusicKey = Convert.ToInt32(reader.GetAttribute("MusicKey"));
						if ( reader.MoveToAttribute( "MusicGroupKey" ) )
							data.MusicGroupKey = Convert.ToInt32(reader.GetAttribute("MusicGroupKey"));
						if ( reader.MoveToAttribute( "SongDeltaValue" ) )
							data.SongDeltaValue = Convert.ToInt32(reader.GetAttribute("SongDeltaValue"));
						if ( reader.MoveToAttribute( "SongDMGValue" ) )
							data.SongDMGValue = Convert.ToInt32(reader.GetAttribute("SongDMGValue"));
						if ( reader.MoveToAttribute( "DifficultyType" ) )
							data.DifficultyType = Convert.ToInt32(reader.GetAttribute("DifficultyType"));
						if ( reader.MoveToAttribute( "StarScore1" ) )
							data.StarScore1 = Convert.ToInt32(reader.GetAttribute("StarScore1"));
						if ( reader.MoveToAttribute( "StarScore2" ) )
							data.StarScore2 = Convert.ToInt32(reader.GetAttribute("StarScore2"));
						if ( reader.MoveToAttribute( "StarScore3" ) )
							data.StarScore3 = Convert.ToInt32(reader.GetAttribute("StarScore3"));
						if ( reader.MoveToAttribute( "MaxScore" ) )
							data.MaxScore = Convert.ToInt32(reader.GetAttribute("MaxScore"));
						if ( reader.MoveToAttribute( "MaxScoreView" ) )
							data.MaxScoreView = Convert.ToInt32(reader.GetAttribute("MaxScoreView"));
						if ( reader.MoveToAttribute( "SongUnlockFlag" ) )
							data.SongUnlockFlag = Convert.ToInt32(reader.GetAttribute("SongUnlockFlag"));
						// Attribute names are matched exactly as spelled, including BGreadeScore
						// and the MasterRank...GreadeScore group below. Input that spells them
						// differently leaves these fields unset and raises no error.
						if ( reader.MoveToAttribute( "BGreadeScore" ) )
							data.BGreadeScore = Convert.ToInt32(reader.GetAttribute("BGreadeScore"));
						if ( reader.MoveToAttribute( "AGradeScore" ) )
							data.AGradeScore = Convert.ToInt32(reader.GetAttribute("AGradeScore"));
						if ( reader.MoveToAttribute( "SGradeScore" ) )
							data.SGradeScore = Convert.ToInt32(reader.GetAttribute("SGradeScore"));
						if ( reader.MoveToAttribute( "SSGradeScore" ) )
							data.SSGradeScore = Convert.ToInt32(reader.GetAttribute("SSGradeScore"));
						if ( reader.MoveToAttribute( "SingleMaxScore" ) )
							data.SingleMaxScore = Convert.ToInt32(reader.GetAttribute("SingleMaxScore"));
						if ( reader.MoveToAttribute( "CGradeRewardGroupId" ) )
							data.CGradeRewardGroupId = Convert.ToInt32(reader.GetAttribute("CGradeRewardGroupId"));
						if ( reader.MoveToAttribute( "BGradeRewardGroupId" ) )
							data.BGradeRewardGroupId = Convert.ToInt32(reader.GetAttribute("BGradeRewardGroupId"));
						if ( reader.MoveToAttribute( "AGradeRewardGroupId" ) )
							data.AGradeRewardGroupId = Convert.ToInt32(reader.GetAttribute("AGradeRewardGroupId"));
						if ( reader.MoveToAttribute( "SGradeRewardGroupId" ) )
							data.SGradeRewardGroupId = Convert.ToInt32(reader.GetAttribute("SGradeRewardGroupId"));
						if ( reader.MoveToAttribute( "SSGradeRewardGroupId" ) )
							data.SSGradeRewardGroupId = Convert.ToInt32(reader.GetAttribute("SSGradeRewardGroupId"));
						if ( reader.MoveToAttribute( "SinglePlayerExp" ) )
							data.SinglePlayerExp = Convert.ToInt32(reader.GetAttribute("SinglePlayerExp"));
						if ( reader.MoveToAttribute( "SingleCharExp" ) )
							data.SingleCharExp = Convert.ToInt32(reader.GetAttribute("SingleCharExp"));
						if ( reader.MoveToAttribute( "DeltaValue" ) )
							data.DeltaValue = Convert.ToInt32(reader.GetAttribute("DeltaValue"));
						if ( reader.MoveToAttribute( "MasterRankBGreadeScore" ) )
							data.MasterRankBGreadeScore = Convert.ToInt32(reader.GetAttribute("MasterRankBGreadeScore"));
						if ( reader.MoveToAttribute( "MasterRankAGreadeScore" ) )
							data.MasterRankAGreadeScore = Convert.ToInt32(reader.GetAttribute("MasterRankAGreadeScore"));
						if ( reader.MoveToAttribute( "MasterRankSGreadeScore" ) )
							data.MasterRankSGreadeScore = Convert.ToInt32(reader.GetAttribute("MasterRankSGreadeScore"));
						if ( reader.MoveToAttribute( "MasterRankSSGreadeScore" ) )
							data.MasterRankSSGreadeScore = Convert.ToInt32(reader.GetAttribute("MasterRankSSGreadeScore"));
						if ( reader.MoveToAttribute( "MasterRankMaxScore" ) )
							data.MasterRankMaxScore = Convert.ToInt32(reader.GetAttribute("MasterRankMaxScore"));
						if ( reader.MoveToAttribute( "MusicAsset" ) )
							data.MusicAsset = reader.GetAttribute("MusicAsset");
						if ( reader.MoveToAttribute( "PatternAsset" ) )
							data.PatternAsset = reader.GetAttribute("PatternAsset");
						if ( reader.MoveToAttribute( "SongRecStar" ) )
							data.SongRecStar = Convert.ToInt32(reader.GetAttribute("SongRecStar"));
						if ( reader.MoveToAttribute( "PlayTimeSec" ) )
							data.PlayTimeSec = Convert.ToInt32(reader.GetAttribute("PlayTimeSec"));
						if ( reader.MoveToAttribute( "Playtimeforsingle" ) )
							data.Playtimeforsingle = Convert.ToInt32(reader.GetAttribute("Playtimeforsingle"));
						if ( reader.MoveToAttribute( "PlaytimeforBeginner" ) )
							data.PlaytimeforBeginner = Convert.ToInt32(reader.GetAttribute("PlaytimeforBeginner"));
						if ( reader.MoveToAttribute( "Playtimefordaily" ) )
							data.Playtimefordaily = Convert.ToInt32(reader.GetAttribute("Playtimefordaily"));
						if ( reader.MoveToAttribute( "BuyPlayerEXP" ) )
							data.BuyPlayerEXP = Convert.ToInt32(reader.GetAttribute("BuyPlayerEXP"));
						if ( reader.MoveToAttribute( "BuyCharEXP" ) )
							data.BuyCharEXP = Convert.ToInt32(reader.GetAttribute("BuyCharEXP"));
						if ( reader.MoveToAttribute( "CashPlayType" ) )
							data.CashPlayType = Convert.ToInt32(reader.GetAttribute("CashPlayType"));
						if ( reader.MoveToAttribute( "CashPlayValue" ) )
							data.CashPlayValue = Convert.ToInt32(reader.GetAttribute("CashPlayValue"));
						BaseMusics.Add( data );
						// A MusicKey repeated in the input throws ArgumentException here, after
						// the row has joined BaseMusics. The table then ends with the list one row
						// longer than the index.
						BaseMusics_MusicKey.Add( data.MusicKey , data );
					}
				}
			}
		}
		break;
	  // Indexed by MusicGroupKey. OriginalFlag is parsed as an integer while OriginalFlag2 is kept
	  // as text, so each value in the data must suit its own column's type.
	  case "bt_music_group":
		{
			BaseMusic_Groups = new List<BaseMusic_Group>();
			BaseMusic_Groups_MusicGroupKey = new Dictionary<int, BaseMusic_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseMusic_Group" )
					{
						BaseMusic_Group data = new BaseMusic_Group();
						if ( reader.MoveToAttribute( "MusicGroupKey" ) )
							data.MusicGroupKey = Convert.ToInt32(reader.GetAttribute("MusicGroupKey"));
						if ( reader.MoveToAttribute( "MusicName" ) )
							data.MusicName = reader.GetAttribute("MusicName");
						if ( reader.MoveToAttribute( "MusicSinger" ) )
							data.MusicSinger = reader.GetAttribute("MusicSinger");
						if ( reader.MoveToAttribute( "SongUnlockFlag" ) )
							data.SongUnlockFlag = Convert.ToInt32(reader.GetAttribute("SongUnlockFlag"));
						if ( reader.MoveToAttribute( "UnlockDesc" ) )
							data.UnlockDesc = reader.GetAttribute("UnlockDesc");
						if ( reader.MoveToAttribute( "CoverImg" ) )
							data.CoverImg = reader.GetAttribute("CoverImg");
						if ( reader.MoveToAttribute( "SongFlagInfo" ) )
							data.SongFlagInfo = Convert.ToInt32(reader.GetAttribute("SongFlagInfo"));
						if ( reader.MoveToAttribute( "SongFlagGender" ) )
							data.SongFlagGender = Convert.ToInt32(reader.GetAttribute("SongFlagGender"));
						if ( reader.MoveToAttribute( "SongFlagAttrib" ) )
							data.SongFlagAttrib = Convert.ToInt32(reader.GetAttribute("SongFlagAttrib"));
						if ( reader.MoveToAttribute( "OriginalFlag" ) )
							data.OriginalFlag = Convert.ToInt32(reader.GetAttribute("OriginalFlag"));
						if ( reader.MoveToAttribute( "OriginalFlag2" ) )
							data.OriginalFlag2 = reader.GetAttribute("OriginalFlag2");
						if ( reader.MoveToAttribute( "PrePlayName" ) )
							data.PrePlayName = reader.GetAttribute("PrePlayName");
						if ( reader.MoveToAttribute( "BGAnimationType" ) )
							data.BGAnimationType = Convert.ToInt32(reader.GetAttribute("BGAnimationType"));
						BaseMusic_Groups.Add( data );
						// A MusicGroupKey that appears twice in the group table stops the load
						// here. The dictionary holds the groups read before it.
						BaseMusic_Groups_MusicGroupKey.Add( data.MusicGroupKey , data );
					}
				}
			}
		}
		break;
	  // Keyed by MusicGroupKey in its own dictionary. OriginalFlag2 is text here as well, and
	  // UseSongInfo is an integer.
	  case "bt_modebg":
		{
			BaseModebgs = new List<BaseModebg>();
			BaseModebgs_MusicGroupKey = new Dictionary<int, BaseModebg>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseModebg" )
					{
						BaseModebg data = new BaseModebg();
						if ( reader.MoveToAttribute( "MusicGroupKey" ) )
							data.MusicGroupKey = Convert.ToInt32(reader.GetAttribute("MusicGroupKey"));
						if ( reader.MoveToAttribute( "OriginalFlag2" ) )
							data.OriginalFlag2 = reader.GetAttribute("OriginalFlag2");
						if ( reader.MoveToAttribute( "UseSongInfo" ) )
							data.UseSongInfo = Convert.ToInt32(reader.GetAttribute("UseSongInfo"));
						BaseModebgs.Add( data );
						BaseModebgs_MusicGroupKey.Add( data.MusicGroupKey , data );
					}
				}
			}
		}
		break;
	  // The start and end times are stored as raw strings with no date parsing, so a malformed
	  // time still loads. Any format rules fall to the code that reads them. The reset day,
	  // regroup time and next-day period are integers.
	  case "bt_dailychallenge_season":
		{
			BaseDailychallenge_Seasons = new List<BaseDailychallenge_Season>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseDailychallenge_Season" )
					{
						BaseDailychallenge_Season data = new BaseDailychallenge_Season();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "WeeklyScoreResetDay" ) )
							data.WeeklyScoreResetDay = Convert.ToInt32(reader.GetAttribute("WeeklyScoreResetDay"));
						if ( reader.MoveToAttribute( "WeeklyRankingStartTime" ) )
							data.WeeklyRankingStartTime = reader.GetAttribute("WeeklyRankingStartTime");
						if ( reader.MoveToAttribute( "WeeklyRankingEndTime" ) )
							data.WeeklyRankingEndTime = reader.GetAttribute("WeeklyRankingEndTime");
						if ( reader.MoveToAttribute( "WeeklyScoreRegroupTime" ) )
							data.WeeklyScoreRegroupTime = Convert.ToInt32(reader.GetAttribute("WeeklyScoreRegroupTime"));
						if ( reader.MoveToAttribute( "WeeklyScoreNextDayPeriod" ) )
							data.WeeklyScoreNextDayPeriod = Convert.ToInt32(reader.GetAttribute("WeeklyScoreNextDayPeriod"));
						BaseDailychallenge_Seasons.Add( data );
					}
				}
			}
		}
		break;
	  // List only; all seven columns are integers. ID is not indexed, so rows can share it.
	  case "bt_weekly_league_reward":
		{
			BaseWeekly_League_Rewards = new List<BaseWeekly_League_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_League_Reward" )
					{
						BaseWeekly_League_Reward data = new BaseWeekly_League_Reward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "RankReward" ) )
							data.RankReward = Convert.ToInt32(reader.GetAttribute("RankReward"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardGiftType" ) )
							data.RewardGiftType = Convert.ToInt32(reader.GetAttribute("RewardGiftType"));
						if ( reader.MoveToAttribute( "RewardGiftValue" ) )
							data.RewardGiftValue = Convert.ToInt32(reader.GetAttribute("RewardGiftValue"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						BaseWeekly_League_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // List only. ClearGrade and the reward columns are integers, and rows with the same ID all
	  // load.
	  case "bt_weekly_reward_group":
		{
			BaseWeekly_Reward_Groups = new List<BaseWeekly_Reward_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_Reward_Group" )
					{
						BaseWeekly_Reward_Group data = new BaseWeekly_Reward_Group();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "ClearGrade" ) )
							data.ClearGrade = Convert.ToInt32(reader.GetAttribute("ClearGrade"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						BaseWeekly_Reward_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // Two integer columns and no index. An AttribGroupId may appear on many rows, each loading
	  // as its own entry.
	  case "bt_weekly_course_att_group":
		{
			BaseWeekly_Course_Att_Groups = new List<BaseWeekly_Course_Att_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_Course_Att_Group" )
					{
						BaseWeekly_Course_Att_Group data = new BaseWeekly_Course_Att_Group();
						if ( reader.MoveToAttribute( "AttribGroupId" ) )
							data.AttribGroupId = Convert.ToInt32(reader.GetAttribute("AttribGroupId"));
						if ( reader.MoveToAttribute( "AttribKey" ) )
							data.AttribKey = Convert.ToInt32(reader.GetAttribute("AttribKey"));
						BaseWeekly_Course_Att_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // List only. CourseTitleText is the one text column; DayGroupId, MusicKey and CourseFlag are
	  // integers.
	  case "bt_weekly_music_group":
		{
			BaseWeekly_Music_Groups = new List<BaseWeekly_Music_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_Music_Group" )
					{
						BaseWeekly_Music_Group data = new BaseWeekly_Music_Group();
						if ( reader.MoveToAttribute( "DayGroupId" ) )
							data.DayGroupId = Convert.ToInt32(reader.GetAttribute("DayGroupId"));
						if ( reader.MoveToAttribute( "MusicKey" ) )
							data.MusicKey = Convert.ToInt32(reader.GetAttribute("MusicKey"));
						if ( reader.MoveToAttribute( "CourseFlag" ) )
							data.CourseFlag = Convert.ToInt32(reader.GetAttribute("CourseFlag"));
						if ( reader.MoveToAttribute( "CourseTitleText" ) )
							data.CourseTitleText = reader.GetAttribute("CourseTitleText");
						BaseWeekly_Music_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // Two integer columns, list only. A MusicKey here is not checked against
	  // BaseMusics_MusicKey, so it may name a key that table lacks.
	  case "bt_weekly_course_music_group":
		{
			BaseWeekly_Course_Music_Groups = new List<BaseWeekly_Course_Music_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_Course_Music_Group" )
					{
						BaseWeekly_Course_Music_Group data = new BaseWeekly_Course_Music_Group();
						if ( reader.MoveToAttribute( "CourseMusicGroupId" ) )
							data.CourseMusicGroupId = Convert.ToInt32(reader.GetAttribute("CourseMusicGroupId"));
						if ( reader.MoveToAttribute( "MusicKey" ) )
							data.MusicKey = Convert.ToInt32(reader.GetAttribute("MusicKey"));
						BaseWeekly_Course_Music_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // List only. DailyBuffDesc is text, and the group, buff type and buff value columns are
	  // integers.
	  case "bt_weekly_grade_reward":
		{
			BaseWeekly_Grade_Rewards = new List<BaseWeekly_Grade_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseWeekly_Grade_Reward" )
					{
						BaseWeekly_Grade_Reward data = new BaseWeekly_Grade_Reward();
						if ( reader.MoveToAttribute( "DailyGroup" ) )
							data.DailyGroup = Convert.ToInt32(reader.GetAttribute("DailyGroup"));
						if ( reader.MoveToAttribute( "DailyBuffType" ) )
							data.DailyBuffType = Convert.ToInt32(reader.GetAttribute("DailyBuffType"));
						if ( reader.MoveToAttribute( "DailyBuffValue" ) )
							data.DailyBuffValue = Convert.ToInt32(reader.GetAttribute("DailyBuffValue"));
						if ( reader.MoveToAttribute( "DailyBuffDesc" ) )
							data.DailyBuffDesc = reader.GetAttribute("DailyBuffDesc");
						BaseWeekly_Grade_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // Start and end times stay raw strings, as in the daily-challenge season case. The reset day
	  // and refresh period are integers.
	  case "bt_hardcore_season":
		{
			BaseHardcore_Seasons = new List<BaseHardcore_Season>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseHardcore_Season" )
					{
						BaseHardcore_Season data = new BaseHardcore_Season();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MasterRankingScoreResetDay" ) )
							data.MasterRankingScoreResetDay = Convert.ToInt32(reader.GetAttribute("MasterRankingScoreResetDay"));
						if ( reader.MoveToAttribute( "MasterRankingStartTime" ) )
							data.MasterRankingStartTime = reader.GetAttribute("MasterRankingStartTime");
						if ( reader.MoveToAttribute( "MasterRankingEndTime" ) )
							data.MasterRankingEndTime = reader.GetAttribute("MasterRankingEndTime");
						if ( reader.MoveToAttribute( "MasterRankingRefreshPeriod" ) )
							data.MasterRankingRefreshPeriod = Convert.ToInt32(reader.GetAttribute("MasterRankingRefreshPeriod"));
						BaseHardcore_Seasons.Add( data );
					}
				}
			}
		}
		break;
	  // All four columns are text, including HardcoreCourseMusicGroupId. bt_hardcore_course_group
	  // parses an attribute of the same name as an integer. Matching rows across the two tables
	  // therefore needs a conversion, for example int.Parse("12") to compare with 12.
	  case "bt_hardcore_course_desc":
		{
			BaseHardcore_Course_Descs = new List<BaseHardcore_Course_Desc>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseHardcore_Course_Desc" )
					{
						BaseHardcore_Course_Desc data = new BaseHardcore_Course_Desc();
						if ( reader.MoveToAttribute( "HardcoreCourseMusicGroupId" ) )
							data.HardcoreCourseMusicGroupId = reader.GetAttribute("HardcoreCourseMusicGroupId");
						if ( reader.MoveToAttribute( "HardCoreTitleText" ) )
							data.HardCoreTitleText = reader.GetAttribute("HardCoreTitleText");
						if ( reader.MoveToAttribute( "HardCoreTitleDesc" ) )
							data.HardCoreTitleDesc = reader.GetAttribute("HardCoreTitleDesc");
						if ( reader.MoveToAttribute( "HardCoreSingerName" ) )
							data.HardCoreSingerName = reader.GetAttribute("HardCoreSingerName");
						BaseHardcore_Course_Descs.Add( data );
					}
				}
			}
		}
		break;
	  // List only. HardcoreCourseMusicGroupId and MusicKey are integers and CoverAsset is text.
	  // Rows sharing a group id all load.
	  case "bt_hardcore_course_group":
		{
			BaseHardcore_Course_Groups = new List<BaseHardcore_Course_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseHardcore_Course_Group" )
					{
						BaseHardcore_Course_Group data = new BaseHardcore_Course_Group();
						if ( reader.MoveToAttribute( "HardcoreCourseMusicGroupId" ) )
							data.HardcoreCourseMusicGroupId = Convert.ToInt32(reader.GetAttribute("HardcoreCourseMusicGroupId"));
						if ( reader.MoveToAttribute( "MusicKey" ) )
							data.MusicKey = Convert.ToInt32(reader.GetAttribute("MusicKey"));
						if ( reader.MoveToAttribute( "CoverAsset" ) )
							data.CoverAsset = reader.GetAttribute("CoverAsset");
						BaseHardcore_Course_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by ID. Thirty attributes: four text descriptions and twenty-six integers, with
	  // FirstClearReward... and ClearReward... columns kept as separate type, value and count
	  // fields.
	  case "bt_showcase":
		{
			BaseShowcases = new List<BaseShowcase>();
			BaseShowcases_ID = new Dictionary<int, BaseShowcase>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseShowcase" )
					{
						BaseShowcase data = new BaseShowcase();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MusicKeyInfo" ) )
							data.MusicKeyInfo = Convert.ToInt32(reader.GetAttribute("MusicKeyInfo"));
						if ( reader.MoveToAttribute( "MusicAttrib" ) )
							data.MusicAttrib = Convert.ToInt32(reader.GetAttribute("MusicAttrib"));
						if ( reader.MoveToAttribute( "MusicPlayTime" ) )
							data.MusicPlayTime = Convert.ToInt32(reader.GetAttribute("MusicPlayTime"));
						if ( reader.MoveToAttribute( "MusicDMGAdd" ) )
							data.MusicDMGAdd = Convert.ToInt32(reader.GetAttribute("MusicDMGAdd"));
						if ( reader.MoveToAttribute( "MusicSpeedAdd" ) )
							data.MusicSpeedAdd = Convert.ToInt32(reader.GetAttribute("MusicSpeedAdd"));
						if ( reader.MoveToAttribute( "MusicNoteEffecter" ) )
							data.MusicNoteEffecter = Convert.ToInt32(reader.GetAttribute("MusicNoteEffecter"));
						// MusticTeamSkillBonus is matched exactly as spelled. Any other spelling
						// in the input leaves the field unset without an error.
						if ( reader.MoveToAttribute( "MusticTeamSkillBonus" ) )
							data.MusticTeamSkillBonus = Convert.ToInt32(reader.GetAttribute("MusticTeamSkillBonus"));
						if ( reader.MoveToAttribute( "MusicClearBaseScore" ) )
							data.MusicClearBaseScore = Convert.ToInt32(reader.GetAttribute("MusicClearBaseScore"));
						if ( reader.MoveToAttribute( "MusicClearScoreStar1Add" ) )
							data.MusicClearScoreStar1Add = Convert.ToInt32(reader.GetAttribute("MusicClearScoreStar1Add"));
						if ( reader.MoveToAttribute( "MusicClearScoreStar2Add" ) )
							data.MusicClearScoreStar2Add = Convert.ToInt32(reader.GetAttribute("MusicClearScoreStar2Add"));
						if ( reader.MoveToAttribute( "MusicClearScoreStar3Add" ) )
							data.MusicClearScoreStar3Add = Convert.ToInt32(reader.GetAttribute("MusicClearScoreStar3Add"));
						if ( reader.MoveToAttribute( "MusicClearScoreMaxAdd" ) )
							data.MusicClearScoreMaxAdd = Convert.ToInt32(reader.GetAttribute("MusicClearScoreMaxAdd"));
						if ( reader.MoveToAttribute( "MusicClearScoreMaxScore" ) )
							data.MusicClearScoreMaxScore = Convert.ToInt32(reader.GetAttribute("MusicClearScoreMaxScore"));
						if ( reader.MoveToAttribute( "NeedTeamCharacterCount" ) )
							data.NeedTeamCharacterCount = Convert.ToInt32(reader.GetAttribute("NeedTeamCharacterCount"));
						if ( reader.MoveToAttribute( "PlayPriceType" ) )
							data.PlayPriceType = Convert.ToInt32(reader.GetAttribute("PlayPriceType"));
						if ( reader.MoveToAttribute( "PlayPriceCount" ) )
							data.PlayPriceCount = Convert.ToInt32(reader.GetAttribute("PlayPriceCount"));
						if ( reader.MoveToAttribute( "RewardExp" ) )
							data.RewardExp = Convert.ToInt32(reader.GetAttribute("RewardExp"));
						if ( reader.MoveToAttribute( "RewardCharacterExp" ) )
							data.RewardCharacterExp = Convert.ToInt32(reader.GetAttribute("RewardCharacterExp"));
						if ( reader.MoveToAttribute( "FirstClearRewardType" ) )
							data.FirstClearRewardType = Convert.ToInt32(reader.GetAttribute("FirstClearRewardType"));
						if ( reader.MoveToAttribute( "FirstClearRewardValue" ) )
							data.FirstClearRewardValue = Convert.ToInt32(reader.GetAttribute("FirstClearRewardValue"));
						if ( reader.MoveToAttribute( "FirstClearRewardCount" ) )
							data.FirstClearRewardCount = Convert.ToInt32(reader.GetAttribute("FirstClearRewardCount"));
						if ( reader.MoveToAttribute( "ClearRewardType" ) )
							data.ClearRewardType = Convert.ToInt32(reader.GetAttribute("ClearRewardType"));
						if ( reader.MoveToAttribute( "ClearRewardValue" ) )
							data.ClearRewardValue = Convert.ToInt32(reader.GetAttribute("ClearRewardValue"));
						if ( reader.MoveToAttribute( "ClearRewardCount" ) )
							data.ClearRewardCount = Convert.ToInt32(reader.GetAttribute("ClearRewardCount"));
						if ( reader.MoveToAttribute( "NextStageInfo" ) )
							data.NextStageInfo = Convert.ToInt32(reader.GetAttribute("NextStageInfo"));
						if ( reader.MoveToAttribute( "PlayConditionDesc" ) )
							data.PlayConditionDesc = reader.GetAttribute("PlayConditionDesc");
						if ( reader.MoveToAttribute( "ClearConditionDesc" ) )
							data.ClearConditionDesc = reader.GetAttribute("ClearConditionDesc");
						if ( reader.MoveToAttribute( "FirstClearRewardDesc" ) )
							data.FirstClearRewardDesc = reader.GetAttribute("FirstClearRewardDesc");
						if ( reader.MoveToAttribute( "ClearRewardDesc" ) )
							data.ClearRewardDesc = reader.GetAttribute("ClearRewardDesc");
						BaseShowcases.Add( data );
						// A repeated showcase ID throws here. Rows already read stay in both
						// collections.
						BaseShowcases_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // List only. The four integer columns are not indexed, so rows may repeat any of them.
	  case "bt_single_attrib":
		{
			BaseSingle_Attribs = new List<BaseSingle_Attrib>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSingle_Attrib" )
					{
						BaseSingle_Attrib data = new BaseSingle_Attrib();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MusicGroupKey" ) )
							data.MusicGroupKey = Convert.ToInt32(reader.GetAttribute("MusicGroupKey"));
						if ( reader.MoveToAttribute( "Attrib" ) )
							data.Attrib = Convert.ToInt32(reader.GetAttribute("Attrib"));
						if ( reader.MoveToAttribute( "ForceTeamskillEffectID" ) )
							data.ForceTeamskillEffectID = Convert.ToInt32(reader.GetAttribute("ForceTeamskillEffectID"));
						BaseSingle_Attribs.Add( data );
					}
				}
			}
		}
		break;
	  // The start and end times stay strings. The reset day and both refresh periods are integers.
	  case "bt_single_season":
		{
			BaseSingle_Seasons = new List<BaseSingle_Season>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSingle_Season" )
					{
						BaseSingle_Season data = new BaseSingle_Season();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "SingleRankingScoreResetDay" ) )
							data.SingleRankingScoreResetDay = Convert.ToInt32(reader.GetAttribute("SingleRankingScoreResetDay"));
						if ( reader.MoveToAttribute( "SingleRankingStartTime" ) )
							data.SingleRankingStartTime = reader.GetAttribute("SingleRankingStartTime");
						if ( reader.MoveToAttribute( "SingleRankingEndTime" ) )
							data.SingleRankingEndTime = reader.GetAttribute("SingleRankingEndTime");
						if ( reader.MoveToAttribute( "SingleRankingRefreshPeriod" ) )
							data.SingleRankingRefreshPeriod = Convert.ToInt32(reader.GetAttribute("SingleRankingRefreshPeriod"));
						if ( reader.MoveToAttribute( "SongRankingRefreshPeriod" ) )
							data.SongRankingRefreshPeriod = Convert.ToInt32(reader.GetAttribute("SongRankingRefreshPeriod"));
						BaseSingle_Seasons.Add( data );
					}
				}
			}
		}
		break;
	  // List only. The character and equipment slots are separate numbered fields. The fifth
	  // character slot is read from the attribute CharacterIdSlor5 exactly, so input written
	  // CharacterIdSlot5 leaves that field unset.
	  case "bt_free_music":
		{
			BaseFree_Musics = new List<BaseFree_Music>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFree_Music" )
					{
						BaseFree_Music data = new BaseFree_Music();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MusicList" ) )
							data.MusicList = Convert.ToInt32(reader.GetAttribute("MusicList"));
						if ( reader.MoveToAttribute( "CharacterIdSlot1" ) )
							data.CharacterIdSlot1 = Convert.ToInt32(reader.GetAttribute("CharacterIdSlot1"));
						if ( reader.MoveToAttribute( "CharacterIdSlot2" ) )
							data.CharacterIdSlot2 = Convert.ToInt32(reader.GetAttribute("CharacterIdSlot2"));
						if ( reader.MoveToAttribute( "CharacterIdSlot3" ) )
							data.CharacterIdSlot3 = Convert.ToInt32(reader.GetAttribute("CharacterIdSlot3"));
						if ( reader.MoveToAttribute( "CharacterIdSlot4" ) )
							data.CharacterIdSlot4 = Convert.ToInt32(reader.GetAttribute("CharacterIdSlot4"));
						if ( reader.MoveToAttribute( "CharacterIdSlor5" ) )
							data.CharacterIdSlor5 = Convert.ToInt32(reader.GetAttribute("CharacterIdSlor5"));
						if ( reader.MoveToAttribute( "CharacterLevel" ) )
							data.CharacterLevel = Convert.ToInt32(reader.GetAttribute("CharacterLevel"));
						if ( reader.MoveToAttribute( "CharacterSkillLevel" ) )
							data.CharacterSkillLevel = Convert.ToInt32(reader.GetAttribute("CharacterSkillLevel"));
						if ( reader.MoveToAttribute( "EquipItemIdSlot1" ) )
							data.EquipItemIdSlot1 = Convert.ToInt32(reader.GetAttribute("EquipItemIdSlot1"));
						if ( reader.MoveToAttribute( "EquipItemIdSlot2" ) )
							data.EquipItemIdSlot2 = Convert.ToInt32(reader.GetAttribute("EquipItemIdSlot2"));
						if ( reader.MoveToAttribute( "EquipItemIdSlot3" ) )
							data.EquipItemIdSlot3 = Convert.ToInt32(reader.GetAttribute("EquipItemIdSlot3"));
						if ( reader.MoveToAttribute( "EquipItemIdSlot4" ) )
							data.EquipItemIdSlot4 = Convert.ToInt32(reader.GetAttribute("EquipItemIdSlot4"));
						if ( reader.MoveToAttribute( "EquipItemEnchant" ) )
							data.EquipItemEnchant = Convert.ToInt32(reader.GetAttribute("EquipItemEnchant"));
						if ( reader.MoveToAttribute( "PlayValue" ) )
							data.PlayValue = Convert.ToInt32(reader.GetAttribute("PlayValue"));
						BaseFree_Musics.Add( data );
					}
				}
			}
		}
		break;
	  // List only. Rows sharing an ID all load, each with its own integer Prob. Nothing here sums
	  // or scales the Prob values.
	  case "bt_single_reward_group":
		{
			BaseSingle_Reward_Groups = new List<BaseSingle_Reward_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSingle_Reward_Group" )
					{
						BaseSingle_Reward_Group data = new BaseSingle_Reward_Group();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						if ( reader.MoveToAttribute( "Prob" ) )
							data.Prob = Convert.ToInt32(reader.GetAttribute("Prob"));
						BaseSingle_Reward_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // List only. FailTextTitle and FailTextDesc are text, and the count and gift columns are
	  // integers.
	  case "bt_fail_reward":
		{
			BaseFail_Rewards = new List<BaseFail_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseFail_Reward" )
					{
						BaseFail_Reward data = new BaseFail_Reward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "RecommendedType" ) )
							data.RecommendedType = Convert.ToInt32(reader.GetAttribute("RecommendedType"));
						if ( reader.MoveToAttribute( "FailCount" ) )
							data.FailCount = Convert.ToInt32(reader.GetAttribute("FailCount"));
						if ( reader.MoveToAttribute( "GiftType" ) )
							data.GiftType = Convert.ToInt32(reader.GetAttribute("GiftType"));
						if ( reader.MoveToAttribute( "GiftValue" ) )
							data.GiftValue = Convert.ToInt32(reader.GetAttribute("GiftValue"));
						if ( reader.MoveToAttribute( "GiftSubValue" ) )
							data.GiftSubValue = Convert.ToInt32(reader.GetAttribute("GiftSubValue"));
						if ( reader.MoveToAttribute( "GiftCount" ) )
							data.GiftCount = Convert.ToInt32(reader.GetAttribute("GiftCount"));
						if ( reader.MoveToAttribute( "FailTextTitle" ) )
							data.FailTextTitle = reader.GetAttribute("FailTextTitle");
						if ( reader.MoveToAttribute( "FailTextDesc" ) )
							data.FailTextDesc = reader.GetAttribute("FailTextDesc");
						BaseFail_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // List only. StarCount and the reward columns are integers, kept in input order.
	  case "bt_act_star_reward":
		{
			BaseAct_Star_Rewards = new List<BaseAct_Star_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseAct_Star_Reward" )
					{
						BaseAct_Star_Reward data = new BaseAct_Star_Reward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "StarCount" ) )
							data.StarCount = Convert.ToInt32(reader.GetAttribute("StarCount"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						BaseAct_Star_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by ID, not by ActId, although both are read. Finding an act by ActId means
	  // scanning BaseActs. PrevActKey, StartStage and EndStage are stored without checks that they
	  // name loaded rows.
	  case "bt_act":
		{
			BaseActs = new List<BaseAct>();
			BaseActs_ID = new Dictionary<int, BaseAct>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseAct" )
					{
						BaseAct data = new BaseAct();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "ActId" ) )
							data.ActId = Convert.ToInt32(reader.GetAttribute("ActId"));
						if ( reader.MoveToAttribute( "ActDesc" ) )
							data.ActDesc = reader.GetAttribute("ActDesc");
						if ( reader.MoveToAttribute( "PrevActKey" ) )
							data.PrevActKey = Convert.ToInt32(reader.GetAttribute("PrevActKey"));
						if ( reader.MoveToAttribute( "ActType" ) )
							data.ActType = Convert.ToInt32(reader.GetAttribute("ActType"));
						if ( reader.MoveToAttribute( "StartStage" ) )
							data.StartStage = Convert.ToInt32(reader.GetAttribute("StartStage"));
						if ( reader.MoveToAttribute( "EndStage" ) )
							data.EndStage = Convert.ToInt32(reader.GetAttribute("EndStage"));
						if ( reader.MoveToAttribute( "StarMax" ) )
							data.StarMax = Convert.ToInt32(reader.GetAttribute("StarMax"));
						if ( reader.MoveToAttribute( "BackGroundSpriteAsset" ) )
							data.BackGroundSpriteAsset = reader.GetAttribute("BackGroundSpriteAsset");
						if ( reader.MoveToAttribute( "StageSetInfoAsset" ) )
							data.StageSetInfoAsset = reader.GetAttribute("StageSetInfoAsset");
						BaseActs.Add( data );
						BaseActs_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // Indexed by ActId, so each act can have at most one resource row. A second row for the same
	  // ActId throws ArgumentException at Add.
	  case "bt_act_resource":
		{
			BaseAct_Resources = new List<BaseAct_Resource>();
			BaseAct_Resources_ActId = new Dictionary<int, BaseAct_Resource>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseAct_Resource" )
					{
						BaseAct_Resource data = new BaseAct_Resource();
						if ( reader.MoveToAttribute( "ActId" ) )
							data.ActId = Convert.ToInt32(reader.GetAttribute("ActId"));
						if ( reader.MoveToAttribute( "MainAtlasAb" ) )
							data.MainAtlasAb = reader.GetAttribute("MainAtlasAb");
						if ( reader.MoveToAttribute( "ActStageName" ) )
							data.ActStageName = reader.GetAttribute("ActStageName");
						if ( reader.MoveToAttribute( "SpriteName" ) )
							data.SpriteName = reader.GetAttribute("SpriteName");
						if ( reader.MoveToAttribute( "Width" ) )
							data.Width = Convert.ToInt32(reader.GetAttribute("Width"));
						if ( reader.MoveToAttribute( "Height" ) )
							data.Height = Convert.ToInt32(reader.GetAttribute("Height"));
						if ( reader.MoveToAttribute( "Depth" ) )
							data.Depth = Convert.ToInt32(reader.GetAttribute("Depth"));
						if ( reader.MoveToAttribute( "SubAtlasAb" ) )
							data.SubAtlasAb = reader.GetAttribute("SubAtlasAb");
						if ( reader.MoveToAttribute( "SubAtlasName" ) )
							data.SubAtlasName = reader.GetAttribute("SubAtlasName");
						if ( reader.MoveToAttribute( "SubSpriteName1" ) )
							data.SubSpriteName1 = reader.GetAttribute("SubSpriteName1");
						// The position, size and depth columns are integers, so fractional
						// coordinates throw FormatException. The sub-sprite attribute names mix
						// styles (Sub1_Pos_X, Sub_2_Pos_X, SubspriteName2) and are matched exactly
						// as written.
						if ( reader.MoveToAttribute( "Sub1_Pos_X" ) )
							data.Sub1_Pos_X = Convert.ToInt32(reader.GetAttribute("Sub1_Pos_X"));
						if ( reader.MoveToAttribute( "Sub1_Pos_Y" ) )
							data.Sub1_Pos_Y = Convert.ToInt32(reader.GetAttribute("Sub1_Pos_Y"));
						if ( reader.MoveToAttribute( "SubspriteName2" ) )
							data.SubspriteName2 = reader.GetAttribute("SubspriteName2");
						if ( reader.MoveToAttribute( "Sub_2_Pos_X" ) )
							data.Sub_2_Pos_X = Convert.ToInt32(reader.GetAttribute("Sub_2_Pos_X"));
						if ( reader.MoveToAttribute( "Sub_2_Pos_Y" ) )
							data.Sub_2_Pos_Y = Convert.ToInt32(reader.GetAttribute("Sub_2_Pos_Y"));
						if ( reader.MoveToAttribute( "SubWidth" ) )
							data.SubWidth = Convert.ToInt32(reader.GetAttribute("SubWidth"));
						if ( reader.MoveToAttribute( "SubHeight" ) )
							data.SubHeight = Convert.ToInt32(reader.GetAttribute("SubHeight"));
						if ( reader.MoveToAttribute( "SubDepth" ) )
							data.SubDepth = Convert.ToInt32(reader.GetAttribute("SubDepth"));
						if ( reader.MoveToAttribute( "Sub2Width" ) )
							data.Sub2Width = Convert.ToInt32(reader.GetAttribute("Sub2Width"));
						if ( reader.MoveToAttribute( "Sub2Height" ) )
							data.Sub2Height = Convert.ToInt32(reader.GetAttribute("Sub2Height"));
						if ( reader.MoveToAttribute( "Sub2Depth" ) )
							data.Sub2Depth = Convert.ToInt32(reader.GetAttribute("Sub2Depth"));
						BaseAct_Resources.Add( data );
						BaseAct_Resources_ActId.Add( data.ActId , data );
					}
				}
			}
		}
		break;
	  // List only. Rows may share an ID, and each keeps its own condition type, main and sub
	  // values, star count and text.
	  case "bt_stage_play_condition_group":
		{
			BaseStage_Play_Condition_Groups = new List<BaseStage_Play_Condition_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage_Play_Condition_Group" )
					{
						BaseStage_Play_Condition_Group data = new BaseStage_Play_Condition_Group();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "PlayConditionType" ) )
							data.PlayConditionType = Convert.ToInt32(reader.GetAttribute("PlayConditionType"));
						if ( reader.MoveToAttribute( "PlayConditionValueMain" ) )
							data.PlayConditionValueMain = Convert.ToInt32(reader.GetAttribute("PlayConditionValueMain"));
						if ( reader.MoveToAttribute( "PlayConditionValueSub" ) )
							data.PlayConditionValueSub = Convert.ToInt32(reader.GetAttribute("PlayConditionValueSub"));
						if ( reader.MoveToAttribute( "HiddenOpenStarCount" ) )
							data.HiddenOpenStarCount = Convert.ToInt32(reader.GetAttribute("HiddenOpenStarCount"));
						if ( reader.MoveToAttribute( "PlayConditionDesc" ) )
							data.PlayConditionDesc = reader.GetAttribute("PlayConditionDesc");
						BaseStage_Play_Condition_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // List only: eight integer columns and one text description, EffectConditionDesc.
	  case "bt_stage_effect_condition":
		{
			BaseStage_Effect_Conditions = new List<BaseStage_Effect_Condition>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage_Effect_Condition" )
					{
						BaseStage_Effect_Condition data = new BaseStage_Effect_Condition();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "EffectId" ) )
							data.EffectId = Convert.ToInt32(reader.GetAttribute("EffectId"));
						if ( reader.MoveToAttribute( "EffectCondition1" ) )
							data.EffectCondition1 = Convert.ToInt32(reader.GetAttribute("EffectCondition1"));
						if ( reader.MoveToAttribute( "EffectConditionNum" ) )
							data.EffectConditionNum = Convert.ToInt32(reader.GetAttribute("EffectConditionNum"));
						if ( reader.MoveToAttribute( "EffectCondition2Num" ) )
							data.EffectCondition2Num = Convert.ToInt32(reader.GetAttribute("EffectCondition2Num"));
						if ( reader.MoveToAttribute( "EffectConditionRate" ) )
							data.EffectConditionRate = Convert.ToInt32(reader.GetAttribute("EffectConditionRate"));
						if ( reader.MoveToAttribute( "EffectApplyNum" ) )
							data.EffectApplyNum = Convert.ToInt32(reader.GetAttribute("EffectApplyNum"));
						if ( reader.MoveToAttribute( "EffectConditionTime" ) )
							data.EffectConditionTime = Convert.ToInt32(reader.GetAttribute("EffectConditionTime"));
						if ( reader.MoveToAttribute( "EffectConditionDesc" ) )
							data.EffectConditionDesc = reader.GetAttribute("EffectConditionDesc");
						BaseStage_Effect_Conditions.Add( data );
					}
				}
			}
		}
		break;
	  // List only. Id is not indexed, so several clear conditions may share it.
	  case "bt_stage_clear_condition":
		{
			BaseStage_Clear_Conditions = new List<BaseStage_Clear_Condition>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage_Clear_Condition" )
					{
						BaseStage_Clear_Condition data = new BaseStage_Clear_Condition();
						if ( reader.MoveToAttribute( "Id" ) )
							data.Id = Convert.ToInt32(reader.GetAttribute("Id"));
						if ( reader.MoveToAttribute( "ClearCondition" ) )
							data.ClearCondition = Convert.ToInt32(reader.GetAttribute("ClearCondition"));
						if ( reader.MoveToAttribute( "ClearConditionNum" ) )
							data.ClearConditionNum = Convert.ToInt32(reader.GetAttribute("ClearConditionNum"));
						if ( reader.MoveToAttribute( "ClearConditionDesc" ) )
							data.ClearConditionDesc = reader.GetAttribute("ClearConditionDesc");
						BaseStage_Clear_Conditions.Add( data );
					}
				}
			}
		}
		break;
	  // List only. Each row keeps its own Prob, and nothing here checks that the Prob values for
	  // one StageMusicGroupKey add up to any total.
	  case "bt_stage_music_group":
		{
			BaseStage_Music_Groups = new List<BaseStage_Music_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage_Music_Group" )
					{
						BaseStage_Music_Group data = new BaseStage_Music_Group();
						if ( reader.MoveToAttribute( "StageMusicGroupKey" ) )
							data.StageMusicGroupKey = Convert.ToInt32(reader.GetAttribute("StageMusicGroupKey"));
						if ( reader.MoveToAttribute( "MusicGroupKey" ) )
							data.MusicGroupKey = Convert.ToInt32(reader.GetAttribute("MusicGroupKey"));
						if ( reader.MoveToAttribute( "Prob" ) )
							data.Prob = Convert.ToInt32(reader.GetAttribute("Prob"));
						BaseStage_Music_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by ID. StageDesc, StageDescDetail and StageTypeDesc are text, two modulus columns
	  // are fractional, and every other column is an integer.
	  case "bt_stage":
		{
			BaseStages = new List<BaseStage>();
			BaseStages_ID = new Dictionary<int, BaseStage>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage" )
					{
						BaseStage data = new BaseStage();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "StageDesc" ) )
							data.StageDesc = reader.GetAttribute("StageDesc");
						if ( reader.MoveToAttribute( "StageDescDetail" ) )
							data.StageDescDetail = reader.GetAttribute("StageDescDetail");
						if ( reader.MoveToAttribute( "ActKey" ) )
							data.ActKey = Convert.ToInt32(reader.GetAttribute("ActKey"));
						if ( reader.MoveToAttribute( "StageType" ) )
							data.StageType = Convert.ToInt32(reader.GetAttribute("StageType"));
						if ( reader.MoveToAttribute( "BeforeStageKeyMain" ) )
							data.BeforeStageKeyMain = Convert.ToInt32(reader.GetAttribute("BeforeStageKeyMain"));
						if ( reader.MoveToAttribute( "BeforeStageKeySub" ) )
							data.BeforeStageKeySub = Convert.ToInt32(reader.GetAttribute("BeforeStageKeySub"));
						if ( reader.MoveToAttribute( "HiddenRouteBefore" ) )
							data.HiddenRouteBefore = Convert.ToInt32(reader.GetAttribute("HiddenRouteBefore"));
						if ( reader.MoveToAttribute( "HiddenRouteAfter" ) )
							data.HiddenRouteAfter = Convert.ToInt32(reader.GetAttribute("HiddenRouteAfter"));
						if ( reader.MoveToAttribute( "StageMusicGroupKey" ) )
							data.StageMusicGroupKey = Convert.ToInt32(reader.GetAttribute("StageMusicGroupKey"));
						if ( reader.MoveToAttribute( "FirstMusicKey" ) )
							data.FirstMusicKey = Convert.ToInt32(reader.GetAttribute("FirstMusicKey"));
						if ( reader.MoveToAttribute( "NeedStamina" ) )
							data.NeedStamina = Convert.ToInt32(reader.GetAttribute("NeedStamina"));
						if ( reader.MoveToAttribute( "RewardCharacterExp" ) )
							data.RewardCharacterExp = Convert.ToInt32(reader.GetAttribute("RewardCharacterExp"));
						if ( reader.MoveToAttribute( "RewardExp" ) )
							data.RewardExp = Convert.ToInt32(reader.GetAttribute("RewardExp"));
						if ( reader.MoveToAttribute( "RewardItemKey" ) )
							data.RewardItemKey = Convert.ToInt32(reader.GetAttribute("RewardItemKey"));
						if ( reader.MoveToAttribute( "StarScoreModulusMain" ) )
							data.StarScoreModulusMain = Convert.ToInt32(reader.GetAttribute("StarScoreModulusMain"));
						if ( reader.MoveToAttribute( "StarScoreModulusSub" ) )
							data.StarScoreModulusSub = Convert.ToInt32(reader.GetAttribute("StarScoreModulusSub"));
						// Star2RewardModulus and Star3RewardModulus2 are the only fractional
						// columns. They are parsed as double with the invariant culture, so "1.2"
						// means one point two on every locale, and then narrowed to float.
						// StarScoreModulusMain and StarScoreModulusSub above go through
						// Convert.ToInt32 and reject "1.2".
						if ( reader.MoveToAttribute( "Star2RewardModulus" ) )
							data.Star2RewardModulus = (float)Convert.ToDouble(reader.GetAttribute("Star2RewardModulus"), CultureInfo.InvariantCulture);
						if ( reader.MoveToAttribute( "Star3RewardModulus2" ) )
							data.Star3RewardModulus2 = (float)Convert.ToDouble(reader.GetAttribute("Star3RewardModulus2"), CultureInfo.InvariantCulture);
						if ( reader.MoveToAttribute( "PlayConditionGroupKey" ) )
							data.PlayConditionGroupKey = Convert.ToInt32(reader.GetAttribute("PlayConditionGroupKey"));
						if ( reader.MoveToAttribute( "PrimaryClearConditionGroupKey" ) )
							data.PrimaryClearConditionGroupKey = Convert.ToInt32(reader.GetAttribute("PrimaryClearConditionGroupKey"));
						if ( reader.MoveToAttribute( "SubClearConditionGroupKey" ) )
							data.SubClearConditionGroupKey = Convert.ToInt32(reader.GetAttribute("SubClearConditionGroupKey"));
						if ( reader.MoveToAttribute( "RecomendedStar" ) )
							data.RecomendedStar = Convert.ToInt32(reader.GetAttribute("RecomendedStar"));
						if ( reader.MoveToAttribute( "AttribId" ) )
							data.AttribId = Convert.ToInt32(reader.GetAttribute("AttribId"));
						if ( reader.MoveToAttribute( "StageDeltaValue" ) )
							data.StageDeltaValue = Convert.ToInt32(reader.GetAttribute("StageDeltaValue"));
						if ( reader.MoveToAttribute( "StageDMGValue" ) )
							data.StageDMGValue = Convert.ToInt32(reader.GetAttribute("StageDMGValue"));
						if ( reader.MoveToAttribute( "StageSpeedDeltaValue" ) )
							data.StageSpeedDeltaValue = Convert.ToInt32(reader.GetAttribute("StageSpeedDeltaValue"));
						if ( reader.MoveToAttribute( "ClientEffectId" ) )
							data.ClientEffectId = Convert.ToInt32(reader.GetAttribute("ClientEffectId"));
						if ( reader.MoveToAttribute( "StageTypeDesc" ) )
							data.StageTypeDesc = reader.GetAttribute("StageTypeDesc");
						BaseStages.Add( data );
						// A repeated stage ID stops the load here. Stages read earlier stay
						// reachable through both collections.
						BaseStages_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // List only; every row carries its own integer Prob. Rows sharing an ID all load.
	  case "bt_stage_reward_group":
		{
			BaseStage_Reward_Groups = new List<BaseStage_Reward_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStage_Reward_Group" )
					{
						BaseStage_Reward_Group data = new BaseStage_Reward_Group();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "RewardType" ) )
							data.RewardType = Convert.ToInt32(reader.GetAttribute("RewardType"));
						if ( reader.MoveToAttribute( "RewardValue" ) )
							data.RewardValue = Convert.ToInt32(reader.GetAttribute("RewardValue"));
						if ( reader.MoveToAttribute( "RewardCount" ) )
							data.RewardCount = Convert.ToInt32(reader.GetAttribute("RewardCount"));
						if ( reader.MoveToAttribute( "Prob" ) )
							data.Prob = Convert.ToInt32(reader.GetAttribute("Prob"));
						BaseStage_Reward_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // This table has no ID column, only GiftType, GiftValue and GiftSubValue as integers plus
	  // text and asset columns, and none of them is indexed. A lookup must scan BaseGifts and
	  // match on those columns.
	  case "bt_gift":
		{
			BaseGifts = new List<BaseGift>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseGift" )
					{
						BaseGift data = new BaseGift();
						if ( reader.MoveToAttribute( "GiftType" ) )
							data.GiftType = Convert.ToInt32(reader.GetAttribute("GiftType"));
						if ( reader.MoveToAttribute( "GiftValue" ) )
							data.GiftValue = Convert.ToInt32(reader.GetAttribute("GiftValue"));
						if ( reader.MoveToAttribute( "GiftSubValue" ) )
							data.GiftSubValue = Convert.ToInt32(reader.GetAttribute("GiftSubValue"));
						if ( reader.MoveToAttribute( "GiftText" ) )
							data.GiftText = reader.GetAttribute("GiftText");
						if ( reader.MoveToAttribute( "GiftAsset" ) )
							data.GiftAsset = reader.GetAttribute("GiftAsset");
						if ( reader.MoveToAttribute( "GiftAssetID" ) )
							data.GiftAssetID = reader.GetAttribute("GiftAssetID");
						if ( reader.MoveToAttribute( "GiftIconType" ) )
							data.GiftIconType = Convert.ToInt32(reader.GetAttribute("GiftIconType"));
						BaseGifts.Add( data );
					}
				}
			}
		}
		break;
	  // List only. GiftGachaItemProb is an integer, so a fractional probability in the data throws
	  // FormatException.
	  case "bt_gift_gacha_result":
		{
			BaseGift_Gacha_Results = new List<BaseGift_Gacha_Result>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseGift_Gacha_Result" )
					{
						BaseGift_Gacha_Result data = new BaseGift_Gacha_Result();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "GiftGachaItemType" ) )
							data.GiftGachaItemType = Convert.ToInt32(reader.GetAttribute("GiftGachaItemType"));
						if ( reader.MoveToAttribute( "GiftGachaItemValue" ) )
							data.GiftGachaItemValue = Convert.ToInt32(reader.GetAttribute("GiftGachaItemValue"));
						if ( reader.MoveToAttribute( "GiftGachaItemCount" ) )
							data.GiftGachaItemCount = Convert.ToInt32(reader.GetAttribute("GiftGachaItemCount"));
						if ( reader.MoveToAttribute( "GiftGachaItemProb" ) )
							data.GiftGachaItemProb = Convert.ToInt32(reader.GetAttribute("GiftGachaItemProb"));
						BaseGift_Gacha_Results.Add( data );
					}
				}
			}
		}
		break;
	  // List only: an ID plus the GiftTitle and GiftDesc text columns.
	  case "bt_gift_desc":
		{
			BaseGift_Descs = new List<BaseGift_Desc>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseGift_Desc" )
					{
						BaseGift_Desc data = new BaseGift_Desc();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "GiftTitle" ) )
							data.GiftTitle = reader.GetAttribute("GiftTitle");
						if ( reader.MoveToAttribute( "GiftDesc" ) )
							data.GiftDesc = reader.GetAttribute("GiftDesc");
						BaseGift_Descs.Add( data );
					}
				}
			}
		}
		break;
	  // List only. LevelRewardGift is an integer and LevelRewardGiftDesc is text.
	  case "bt_levelreward":
		{
			BaseLevelrewards = new List<BaseLevelreward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseLevelreward" )
					{
						BaseLevelreward data = new BaseLevelreward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "LevelRewardGift" ) )
							data.LevelRewardGift = Convert.ToInt32(reader.GetAttribute("LevelRewardGift"));
						if ( reader.MoveToAttribute( "LevelRewardGiftDesc" ) )
							data.LevelRewardGiftDesc = reader.GetAttribute("LevelRewardGiftDesc");
						BaseLevelrewards.Add( data );
					}
				}
			}
		}
		break;
	  // List only and keyed by nothing, so several rows can share a LevelRewardID and all of them
	  // load.
	  case "bt_levelrewardgift":
		{
			BaseLevelrewardgifts = new List<BaseLevelrewardgift>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseLevelrewardgift" )
					{
						BaseLevelrewardgift data = new BaseLevelrewardgift();
						if ( reader.MoveToAttribute( "LevelRewardID" ) )
							data.LevelRewardID = Convert.ToInt32(reader.GetAttribute("LevelRewardID"));
						if ( reader.MoveToAttribute( "LevelRewardItemType" ) )
							data.LevelRewardItemType = Convert.ToInt32(reader.GetAttribute("LevelRewardItemType"));
						if ( reader.MoveToAttribute( "LevelRewardItemValue" ) )
							data.LevelRewardItemValue = Convert.ToInt32(reader.GetAttribute("LevelRewardItemValue"));
						if ( reader.MoveToAttribute( "GiftType" ) )
							data.GiftType = Convert.ToInt32(reader.GetAttribute("GiftType"));
						if ( reader.MoveToAttribute( "GiftValue" ) )
							data.GiftValue = Convert.ToInt32(reader.GetAttribute("GiftValue"));
						if ( reader.MoveToAttribute( "LevelRewardItemCount" ) )
							data.LevelRewardItemCount = Convert.ToInt32(reader.GetAttribute("LevelRewardItemCount"));
						if ( reader.MoveToAttribute( "LevelRewardItemDesc" ) )
							data.LevelRewardItemDesc = reader.GetAttribute("LevelRewardItemDesc");
						BaseLevelrewardgifts.Add( data );
					}
				}
			}
		}
		break;
	  // List only. ScheduleDescProb is an integer per row and ScheduleDesc is text.
	  case "bt_schedule_desc_list":
		{
			BaseSchedule_Desc_Lists = new List<BaseSchedule_Desc_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSchedule_Desc_List" )
					{
						BaseSchedule_Desc_List data = new BaseSchedule_Desc_List();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "ScheduleDescProb" ) )
							data.ScheduleDescProb = Convert.ToInt32(reader.GetAttribute("ScheduleDescProb"));
						if ( reader.MoveToAttribute( "ScheduleDesc" ) )
							data.ScheduleDesc = reader.GetAttribute("ScheduleDesc");
						BaseSchedule_Desc_Lists.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by ID. ScheduleGetGoldText, ScheduleGetGreatText and ScheduleNoGoldText go through
	  // Convert.ToInt32 despite their names. The data must hold whole numbers there; literal text
	  // throws FormatException.
	  case "bt_schedule_type_list":
		{
			BaseSchedule_Type_Lists = new List<BaseSchedule_Type_List>();
			BaseSchedule_Type_Lists_ID = new Dictionary<int, BaseSchedule_Type_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSchedule_Type_List" )
					{
						BaseSchedule_Type_List data = new BaseSchedule_Type_List();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "CharGrade" ) )
							data.CharGrade = Convert.ToInt32(reader.GetAttribute("CharGrade"));
						if ( reader.MoveToAttribute( "ScheduleType" ) )
							data.ScheduleType = Convert.ToInt32(reader.GetAttribute("ScheduleType"));
						if ( reader.MoveToAttribute( "ScheduleTypeProb" ) )
							data.ScheduleTypeProb = Convert.ToInt32(reader.GetAttribute("ScheduleTypeProb"));
						if ( reader.MoveToAttribute( "ScheduleTypeTitleDesc" ) )
							data.ScheduleTypeTitleDesc = reader.GetAttribute("ScheduleTypeTitleDesc");
						if ( reader.MoveToAttribute( "ScheduleGetGoldText" ) )
							data.ScheduleGetGoldText = Convert.ToInt32(reader.GetAttribute("ScheduleGetGoldText"));
						if ( reader.MoveToAttribute( "ScheduleGetGreatText" ) )
							data.ScheduleGetGreatText = Convert.ToInt32(reader.GetAttribute("ScheduleGetGreatText"));
						if ( reader.MoveToAttribute( "ScheduleNoGoldText" ) )
							data.ScheduleNoGoldText = Convert.ToInt32(reader.GetAttribute("ScheduleNoGoldText"));
						BaseSchedule_Type_Lists.Add( data );
						BaseSchedule_Type_Lists_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // Indexed by ID. All eight columns are integers, including LuckyBonusProb and
	  // LuckyBonusValue.
	  case "bt_schedule_reward":
		{
			BaseSchedule_Rewards = new List<BaseSchedule_Reward>();
			BaseSchedule_Rewards_ID = new Dictionary<int, BaseSchedule_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseSchedule_Reward" )
					{
						BaseSchedule_Reward data = new BaseSchedule_Reward();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "ScheduleRewardType" ) )
							data.ScheduleRewardType = Convert.ToInt32(reader.GetAttribute("ScheduleRewardType"));
						if ( reader.MoveToAttribute( "ScheduleRewardAddTimePeriod" ) )
							data.ScheduleRewardAddTimePeriod = Convert.ToInt32(reader.GetAttribute("ScheduleRewardAddTimePeriod"));
						if ( reader.MoveToAttribute( "ScheduleRewardMaxTime" ) )
							data.ScheduleRewardMaxTime = Convert.ToInt32(reader.GetAttribute("ScheduleRewardMaxTime"));
						if ( reader.MoveToAttribute( "ScheduleMaxRewardValue" ) )
							data.ScheduleMaxRewardValue = Convert.ToInt32(reader.GetAttribute("ScheduleMaxRewardValue"));
						if ( reader.MoveToAttribute( "LuckyBonusProb" ) )
							data.LuckyBonusProb = Convert.ToInt32(reader.GetAttribute("LuckyBonusProb"));
						if ( reader.MoveToAttribute( "LuckyBonusValue" ) )
							data.LuckyBonusValue = Convert.ToInt32(reader.GetAttribute("LuckyBonusValue"));
						if ( reader.MoveToAttribute( "ScheduleType" ) )
							data.ScheduleType = Convert.ToInt32(reader.GetAttribute("ScheduleType"));
						BaseSchedule_Rewards.Add( data );
						BaseSchedule_Rewards_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	  // List only. SoulRateGroupKey is stored as an integer and is not checked against
	  // BaseStore_Soulrates.
	  case "bt_store_soulshop":
		{
			BaseStore_Soulshops = new List<BaseStore_Soulshop>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Soulshop" )
					{
						BaseStore_Soulshop data = new BaseStore_Soulshop();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "SoulBuyType" ) )
							data.SoulBuyType = Convert.ToInt32(reader.GetAttribute("SoulBuyType"));
						if ( reader.MoveToAttribute( "SoulBuyValue" ) )
							data.SoulBuyValue = Convert.ToInt32(reader.GetAttribute("SoulBuyValue"));
						if ( reader.MoveToAttribute( "SoulRateGroupKey" ) )
							data.SoulRateGroupKey = Convert.ToInt32(reader.GetAttribute("SoulRateGroupKey"));
						BaseStore_Soulshops.Add( data );
					}
				}
			}
		}
		break;
	  // List only; three integer columns.
	  case "bt_store_soulrate":
		{
			BaseStore_Soulrates = new List<BaseStore_Soulrate>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Soulrate" )
					{
						BaseStore_Soulrate data = new BaseStore_Soulrate();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "SoulCount" ) )
							data.SoulCount = Convert.ToInt32(reader.GetAttribute("SoulCount"));
						if ( reader.MoveToAttribute( "SoulRate" ) )
							data.SoulRate = Convert.ToInt32(reader.GetAttribute("SoulRate"));
						BaseStore_Soulrates.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by EventID. StoreSalesActivePeriodStart and StoreSalesActivePeriodEnd are
	  // integers. StoreSalesStartDate and StoreSalesEndDate stay raw strings with no date parsing,
	  // so a malformed date still loads.
	  case "bt_store_event":
		{
			BaseStore_Events = new List<BaseStore_Event>();
			BaseStore_Events_EventID = new Dictionary<int, BaseStore_Event>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Event" )
					{
						BaseStore_Event data = new BaseStore_Event();
						if ( reader.MoveToAttribute( "EventID" ) )
							data.EventID = Convert.ToInt32(reader.GetAttribute("EventID"));
						if ( reader.MoveToAttribute( "StoreSalesPolicy" ) )
							data.StoreSalesPolicy = Convert.ToInt32(reader.GetAttribute("StoreSalesPolicy"));
						if ( reader.MoveToAttribute( "StoreSalesActivePeriodStart" ) )
							data.StoreSalesActivePeriodStart = Convert.ToInt32(reader.GetAttribute("StoreSalesActivePeriodStart"));
						if ( reader.MoveToAttribute( "StoreSalesActivePeriodEnd" ) )
							data.StoreSalesActivePeriodEnd = Convert.ToInt32(reader.GetAttribute("StoreSalesActivePeriodEnd"));
						if ( reader.MoveToAttribute( "StoreSalesStartDate" ) )
							data.StoreSalesStartDate = reader.GetAttribute("StoreSalesStartDate");
						if ( reader.MoveToAttribute( "StoreSalesEndDate" ) )
							data.StoreSalesEndDate = reader.GetAttribute("StoreSalesEndDate");
						if ( reader.MoveToAttribute( "PackageId" ) )
							data.PackageId = Convert.ToInt32(reader.GetAttribute("PackageId"));
						BaseStore_Events.Add( data );
						BaseStore_Events_EventID.Add( data.EventID , data );
					}
				}
			}
		}
		break;
	  // Indexed by StoreID. StoreProductID, StorePackageTitle, StorePackageDesc and the two asset
	  // columns are text. The retail-price, discount and view-sort variants are separate integer
	  // fields, each parsed on its own.
	  case "bt_store":
		{
			BaseStores = new List<BaseStore>();
			BaseStores_StoreID = new Dictionary<int, BaseStore>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore" )
					{
						BaseStore data = new BaseStore();
						if ( reader.MoveToAttribute( "StoreID" ) )
							data.StoreID = Convert.ToInt32(reader.GetAttribute("StoreID"));
						if ( reader.MoveToAttribute( "MarketType" ) )
							data.MarketType = Convert.ToInt32(reader.GetAttribute("MarketType"));
						if ( reader.MoveToAttribute( "StoreMenuType" ) )
							data.StoreMenuType = Convert.ToInt32(reader.GetAttribute("StoreMenuType"));
						if ( reader.MoveToAttribute( "StoreType" ) )
							data.StoreType = Convert.ToInt32(reader.GetAttribute("StoreType"));
						if ( reader.MoveToAttribute( "StoreValue" ) )
							data.StoreValue = Convert.ToInt32(reader.GetAttribute("StoreValue"));
						if ( reader.MoveToAttribute( "StoreProductID" ) )
							data.StoreProductID = reader.GetAttribute("StoreProductID");
						if ( reader.MoveToAttribute( "StorePackageTitle" ) )
							data.StorePackageTitle = reader.GetAttribute("StorePackageTitle");
						if ( reader.MoveToAttribute( "StorePackageDesc" ) )
							data.StorePackageDesc = reader.GetAttribute("StorePackageDesc");
						if ( reader.MoveToAttribute( "StorePriceType" ) )
							data.StorePriceType = Convert.ToInt32(reader.GetAttribute("StorePriceType"));
						if ( reader.MoveToAttribute( "StoreRetailPriceForIOS" ) )
							data.StoreRetailPriceForIOS = Convert.ToInt32(reader.GetAttribute("StoreRetailPriceForIOS"));
						if ( reader.MoveToAttribute( "StoreRetailPriceForGameShop" ) )
							data.StoreRetailPriceForGameShop = Convert.ToInt32(reader.GetAttribute("StoreRetailPriceForGameShop"));
						if ( reader.MoveToAttribute( "StoreRetailPrice" ) )
							data.StoreRetailPrice = Convert.ToInt32(reader.GetAttribute("StoreRetailPrice"));
						if ( reader.MoveToAttribute( "StorePrice" ) )
							data.StorePrice = Convert.ToInt32(reader.GetAttribute("StorePrice"));
						if ( reader.MoveToAttribute( "StoreDiscountRate" ) )
							data.StoreDiscountRate = Convert.ToInt32(reader.GetAttribute("StoreDiscountRate"));
						if ( reader.MoveToAttribute( "StoreIsDisplay" ) )
							data.StoreIsDisplay = Convert.ToInt32(reader.GetAttribute("StoreIsDisplay"));
						if ( reader.MoveToAttribute( "RepurchaseType" ) )
							data.RepurchaseType = Convert.ToInt32(reader.GetAttribute("RepurchaseType"));
						if ( reader.MoveToAttribute( "StoreAsset" ) )
							data.StoreAsset = reader.GetAttribute("StoreAsset");
						if ( reader.MoveToAttribute( "StorePopupAsset" ) )
							data.StorePopupAsset = reader.GetAttribute("StorePopupAsset");
						if ( reader.MoveToAttribute( "StoreIsDeal" ) )
							data.StoreIsDeal = Convert.ToInt32(reader.GetAttribute("StoreIsDeal"));
						if ( reader.MoveToAttribute( "StoreViewSort" ) )
							data.StoreViewSort = Convert.ToInt32(reader.GetAttribute("StoreViewSort"));
						if ( reader.MoveToAttribute( "StoreViewSortForAOS" ) )
							data.StoreViewSortForAOS = Convert.ToInt32(reader.GetAttribute("StoreViewSortForAOS"));
						if ( reader.MoveToAttribute( "StoreViewSortForGameShop" ) )
							data.StoreViewSortForGameShop = Convert.ToInt32(reader.GetAttribute("StoreViewSortForGameShop"));
						BaseStores.Add( data );
						BaseStores_StoreID.Add( data.StoreID , data );
					}
				}
			}
		}
		break;
	  // List only. PackageID can repeat, since nothing indexes it, and each row holds its own
	  // item, count and bonus count.
	  case "bt_store_package":
		{
			BaseStore_Packages = new List<BaseStore_Package>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Package" )
					{
						BaseStore_Package data = new BaseStore_Package();
						if ( reader.MoveToAttribute( "PackageID" ) )
							data.PackageID = Convert.ToInt32(reader.GetAttribute("PackageID"));
						if ( reader.MoveToAttribute( "PackageItemType" ) )
							data.PackageItemType = Convert.ToInt32(reader.GetAttribute("PackageItemType"));
						if ( reader.MoveToAttribute( "PackageItemValue" ) )
							data.PackageItemValue = Convert.ToInt32(reader.GetAttribute("PackageItemValue"));
						if ( reader.MoveToAttribute( "GiftType" ) )
							data.GiftType = Convert.ToInt32(reader.GetAttribute("GiftType"));
						if ( reader.MoveToAttribute( "GiftValue" ) )
							data.GiftValue = Convert.ToInt32(reader.GetAttribute("GiftValue"));
						if ( reader.MoveToAttribute( "PackageItemCount" ) )
							data.PackageItemCount = Convert.ToInt32(reader.GetAttribute("PackageItemCount"));
						if ( reader.MoveToAttribute( "PackageItemBonusCount" ) )
							data.PackageItemBonusCount = Convert.ToInt32(reader.GetAttribute("PackageItemBonusCount"));
						BaseStore_Packages.Add( data );
					}
				}
			}
		}
		break;
	  // List only. ProductID, ProductIDSub1 and ProductIDSub2 are integers, while their ...Buy
	  // counterparts are strings. Each column in a pair must use its own type in the data.
	  case "bt_hotdeal":
		{
			BaseHotdeals = new List<BaseHotdeal>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseHotdeal" )
					{
						BaseHotdeal data = new BaseHotdeal();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "MarketType" ) )
							data.MarketType = Convert.ToInt32(reader.GetAttribute("MarketType"));
						if ( reader.MoveToAttribute( "HotDealType" ) )
							data.HotDealType = Convert.ToInt32(reader.GetAttribute("HotDealType"));
						if ( reader.MoveToAttribute( "Condition1" ) )
							data.Condition1 = Convert.ToInt32(reader.GetAttribute("Condition1"));
						if ( reader.MoveToAttribute( "Condition1Value" ) )
							data.Condition1Value = Convert.ToInt32(reader.GetAttribute("Condition1Value"));
						if ( reader.MoveToAttribute( "ConditionAnd" ) )
							data.ConditionAnd = Convert.ToInt32(reader.GetAttribute("ConditionAnd"));
						if ( reader.MoveToAttribute( "Condition2" ) )
							data.Condition2 = Convert.ToInt32(reader.GetAttribute("Condition2"));
						if ( reader.MoveToAttribute( "Condition2Value" ) )
							data.Condition2Value = Convert.ToInt32(reader.GetAttribute("Condition2Value"));
						if ( reader.MoveToAttribute( "ConditionMusic" ) )
							data.ConditionMusic = Convert.ToInt32(reader.GetAttribute("ConditionMusic"));
						if ( reader.MoveToAttribute( "ProductID" ) )
							data.ProductID = Convert.ToInt32(reader.GetAttribute("ProductID"));
						if ( reader.MoveToAttribute( "ProductIDBuy" ) )
							data.ProductIDBuy = reader.GetAttribute("ProductIDBuy");
						if ( reader.MoveToAttribute( "ProductIDSub1" ) )
							data.ProductIDSub1 = Convert.ToInt32(reader.GetAttribute("ProductIDSub1"));
						if ( reader.MoveToAttribute( "ProductIDSub1Buy" ) )
							data.ProductIDSub1Buy = reader.GetAttribute("ProductIDSub1Buy");
						if ( reader.MoveToAttribute( "ProductIDSub2" ) )
							data.ProductIDSub2 = Convert.ToInt32(reader.GetAttribute("ProductIDSub2"));
						if ( reader.MoveToAttribute( "ProductIDSub2Buy" ) )
							data.ProductIDSub2Buy = reader.GetAttribute("ProductIDSub2Buy");
						if ( reader.MoveToAttribute( "OrderValue" ) )
							data.OrderValue = Convert.ToInt32(reader.GetAttribute("OrderValue"));
						if ( reader.MoveToAttribute( "ShowLocation" ) )
							data.ShowLocation = Convert.ToInt32(reader.GetAttribute("ShowLocation"));
						if ( reader.MoveToAttribute( "DayShowCount" ) )
							data.DayShowCount = Convert.ToInt32(reader.GetAttribute("DayShowCount"));
						if ( reader.MoveToAttribute( "IsDisplay" ) )
							data.IsDisplay = Convert.ToInt32(reader.GetAttribute("IsDisplay"));
						if ( reader.MoveToAttribute( "IsTodayFlag" ) )
							data.IsTodayFlag = Convert.ToInt32(reader.GetAttribute("IsTodayFlag"));
						if ( reader.MoveToAttribute( "IsType2TitleText" ) )
							data.IsType2TitleText = reader.GetAttribute("IsType2TitleText");
						if ( reader.MoveToAttribute( "IsType2SubText" ) )
							data.IsType2SubText = reader.GetAttribute("IsType2SubText");
						if ( reader.MoveToAttribute( "IsType2SubText3" ) )
							data.IsType2SubText3 = reader.GetAttribute("IsType2SubText3");
						BaseHotdeals.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by GachaID; nine integer columns. The group id columns are stored as plain
	  // integers and are not resolved against other tables.
	  case "bt_store_gacha":
		{
			BaseStore_Gachas = new List<BaseStore_Gacha>();
			BaseStore_Gachas_GachaID = new Dictionary<int, BaseStore_Gacha>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Gacha" )
					{
						BaseStore_Gacha data = new BaseStore_Gacha();
						if ( reader.MoveToAttribute( "GachaID" ) )
							data.GachaID = Convert.ToInt32(reader.GetAttribute("GachaID"));
						if ( reader.MoveToAttribute( "GachaType" ) )
							data.GachaType = Convert.ToInt32(reader.GetAttribute("GachaType"));
						if ( reader.MoveToAttribute( "GachaRewardType" ) )
							data.GachaRewardType = Convert.ToInt32(reader.GetAttribute("GachaRewardType"));
						if ( reader.MoveToAttribute( "GachaFreeType" ) )
							data.GachaFreeType = Convert.ToInt32(reader.GetAttribute("GachaFreeType"));
						if ( reader.MoveToAttribute( "GachaTicketType" ) )
							data.GachaTicketType = Convert.ToInt32(reader.GetAttribute("GachaTicketType"));
						if ( reader.MoveToAttribute( "GachaGroupID" ) )
							data.GachaGroupID = Convert.ToInt32(reader.GetAttribute("GachaGroupID"));
						if ( reader.MoveToAttribute( "GachaPlayCount" ) )
							data.GachaPlayCount = Convert.ToInt32(reader.GetAttribute("GachaPlayCount"));
						if ( reader.MoveToAttribute( "GachaPerfectGroupID" ) )
							data.GachaPerfectGroupID = Convert.ToInt32(reader.GetAttribute("GachaPerfectGroupID"));
						if ( reader.MoveToAttribute( "GachaFreeGroupID" ) )
							data.GachaFreeGroupID = Convert.ToInt32(reader.GetAttribute("GachaFreeGroupID"));
						BaseStore_Gachas.Add( data );
						BaseStore_Gachas_GachaID.Add( data.GachaID , data );
					}
				}
			}
		}
		break;
	  // List only; an integer Prob per row, with rows sharing a GachaGroupId kept side by side.
	  case "bt_store_gacha_prob":
		{
			BaseStore_Gacha_Probs = new List<BaseStore_Gacha_Prob>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Gacha_Prob" )
					{
						BaseStore_Gacha_Prob data = new BaseStore_Gacha_Prob();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "GachaGroupId" ) )
							data.GachaGroupId = Convert.ToInt32(reader.GetAttribute("GachaGroupId"));
						if ( reader.MoveToAttribute( "Prob" ) )
							data.Prob = Convert.ToInt32(reader.GetAttribute("Prob"));
						BaseStore_Gacha_Probs.Add( data );
					}
				}
			}
		}
		break;
	  // List only. GachaItemProb is an integer, so "2.5" in the data throws FormatException.
	  case "bt_store_gacha_result":
		{
			BaseStore_Gacha_Results = new List<BaseStore_Gacha_Result>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Gacha_Result" )
					{
						BaseStore_Gacha_Result data = new BaseStore_Gacha_Result();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "GachaItemType" ) )
							data.GachaItemType = Convert.ToInt32(reader.GetAttribute("GachaItemType"));
						if ( reader.MoveToAttribute( "GachaItemValue" ) )
							data.GachaItemValue = Convert.ToInt32(reader.GetAttribute("GachaItemValue"));
						if ( reader.MoveToAttribute( "GachaItemCount" ) )
							data.GachaItemCount = Convert.ToInt32(reader.GetAttribute("GachaItemCount"));
						if ( reader.MoveToAttribute( "GachaItemProb" ) )
							data.GachaItemProb = Convert.ToInt32(reader.GetAttribute("GachaItemProb"));
						BaseStore_Gacha_Results.Add( data );
					}
				}
			}
		}
		break;
	  // List only; seven integer columns keyed by nothing.
	  case "bt_store_honor":
		{
			BaseStore_Honors = new List<BaseStore_Honor>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Honor" )
					{
						BaseStore_Honor data = new BaseStore_Honor();
						if ( reader.MoveToAttribute( "HonorID" ) )
							data.HonorID = Convert.ToInt32(reader.GetAttribute("HonorID"));
						if ( reader.MoveToAttribute( "HonorItemType" ) )
							data.HonorItemType = Convert.ToInt32(reader.GetAttribute("HonorItemType"));
						if ( reader.MoveToAttribute( "HonorItemValue" ) )
							data.HonorItemValue = Convert.ToInt32(reader.GetAttribute("HonorItemValue"));
						if ( reader.MoveToAttribute( "HonorItemSalesType" ) )
							data.HonorItemSalesType = Convert.ToInt32(reader.GetAttribute("HonorItemSalesType"));
						if ( reader.MoveToAttribute( "HonorItemSalesCount" ) )
							data.HonorItemSalesCount = Convert.ToInt32(reader.GetAttribute("HonorItemSalesCount"));
						if ( reader.MoveToAttribute( "HonorItemCount" ) )
							data.HonorItemCount = Convert.ToInt32(reader.GetAttribute("HonorItemCount"));
						if ( reader.MoveToAttribute( "HonorItemProb" ) )
							data.HonorItemProb = Convert.ToInt32(reader.GetAttribute("HonorItemProb"));
						BaseStore_Honors.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by MonthlyID. MonthlyGiftTitleText is the only text column.
	  case "bt_store_monthly":
		{
			BaseStore_Monthlys = new List<BaseStore_Monthly>();
			BaseStore_Monthlys_MonthlyID = new Dictionary<int, BaseStore_Monthly>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseStore_Monthly" )
					{
						BaseStore_Monthly data = new BaseStore_Monthly();
						if ( reader.MoveToAttribute( "MonthlyID" ) )
							data.MonthlyID = Convert.ToInt32(reader.GetAttribute("MonthlyID"));
						if ( reader.MoveToAttribute( "MonthlyPackageItemType" ) )
							data.MonthlyPackageItemType = Convert.ToInt32(reader.GetAttribute("MonthlyPackageItemType"));
						if ( reader.MoveToAttribute( "MonthlyPackageItemValue" ) )
							data.MonthlyPackageItemValue = Convert.ToInt32(reader.GetAttribute("MonthlyPackageItemValue"));
						if ( reader.MoveToAttribute( "MonthlyPackageItemCount" ) )
							data.MonthlyPackageItemCount = Convert.ToInt32(reader.GetAttribute("MonthlyPackageItemCount"));
						if ( reader.MoveToAttribute( "MonthlyPackageDaily" ) )
							data.MonthlyPackageDaily = Convert.ToInt32(reader.GetAttribute("MonthlyPackageDaily"));
						if ( reader.MoveToAttribute( "MonthlyPackageDailyItemType" ) )
							data.MonthlyPackageDailyItemType = Convert.ToInt32(reader.GetAttribute("MonthlyPackageDailyItemType"));
						if ( reader.MoveToAttribute( "MonthlyPackageDailyItemValue" ) )
							data.MonthlyPackageDailyItemValue = Convert.ToInt32(reader.GetAttribute("MonthlyPackageDailyItemValue"));
						if ( reader.MoveToAttribute( "MonthlyGiftType" ) )
							data.MonthlyGiftType = Convert.ToInt32(reader.GetAttribute("MonthlyGiftType"));
						if ( reader.MoveToAttribute( "MonthlyGiftValue" ) )
							data.MonthlyGiftValue = Convert.ToInt32(reader.GetAttribute("MonthlyGiftValue"));
						if ( reader.MoveToAttribute( "MonthlyPackageDailyItemCount" ) )
							data.MonthlyPackageDailyItemCount = Convert.ToInt32(reader.GetAttribute("MonthlyPackageDailyItemCount"));
						if ( reader.MoveToAttribute( "MonthlyGiftTitleText" ) )
							data.MonthlyGiftTitleText = reader.GetAttribute("MonthlyGiftTitleText");
						BaseStore_Monthlys.Add( data );
						BaseStore_Monthlys_MonthlyID.Add( data.MonthlyID , data );
					}
				}
			}
		}
		break;
	  // List only. VipGradeTitle and VipGradeDesc are text, but VipGradeTitleDesc goes through
	  // Convert.ToInt32, so it must be a whole number in the data.
	  case "bt_vip":
		{
			BaseVips = new List<BaseVip>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseVip" )
					{
						BaseVip data = new BaseVip();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "VipPoint" ) )
							data.VipPoint = Convert.ToInt32(reader.GetAttribute("VipPoint"));
						if ( reader.MoveToAttribute( "VipGradeTitle" ) )
							data.VipGradeTitle = reader.GetAttribute("VipGradeTitle");
						if ( reader.MoveToAttribute( "VipGradeTitleDesc" ) )
							data.VipGradeTitleDesc = Convert.ToInt32(reader.GetAttribute("VipGradeTitleDesc"));
						if ( reader.MoveToAttribute( "VipGradeDesc" ) )
							data.VipGradeDesc = reader.GetAttribute("VipGradeDesc");
						if ( reader.MoveToAttribute( "VipGradeInitItemType" ) )
							data.VipGradeInitItemType = Convert.ToInt32(reader.GetAttribute("VipGradeInitItemType"));
						BaseVips.Add( data );
					}
				}
			}
		}
		break;
	  // List only. VipRewardItemDesc is text and the rest are integers.
	  case "bt_vip_reward":
		{
			BaseVip_Rewards = new List<BaseVip_Reward>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseVip_Reward" )
					{
						BaseVip_Reward data = new BaseVip_Reward();
						if ( reader.MoveToAttribute( "VipRewardID" ) )
							data.VipRewardID = Convert.ToInt32(reader.GetAttribute("VipRewardID"));
						if ( reader.MoveToAttribute( "VipRewardItemType" ) )
							data.VipRewardItemType = Convert.ToInt32(reader.GetAttribute("VipRewardItemType"));
						if ( reader.MoveToAttribute( "VipRewardItemValue" ) )
							data.VipRewardItemValue = Convert.ToInt32(reader.GetAttribute("VipRewardItemValue"));
						if ( reader.MoveToAttribute( "GiftType" ) )
							data.GiftType = Convert.ToInt32(reader.GetAttribute("GiftType"));
						if ( reader.MoveToAttribute( "GiftValue" ) )
							data.GiftValue = Convert.ToInt32(reader.GetAttribute("GiftValue"));
						if ( reader.MoveToAttribute( "VipRewardItemCount" ) )
							data.VipRewardItemCount = Convert.ToInt32(reader.GetAttribute("VipRewardItemCount"));
						if ( reader.MoveToAttribute( "VipRewardItemDesc" ) )
							data.VipRewardItemDesc = reader.GetAttribute("VipRewardItemDesc");
						BaseVip_Rewards.Add( data );
					}
				}
			}
		}
		break;
	  // List only. Isuse is parsed as an integer, so "1" loads while "true" throws
	  // FormatException.
	  case "bt_vip_effect":
		{
			BaseVip_Effects = new List<BaseVip_Effect>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseVip_Effect" )
					{
						BaseVip_Effect data = new BaseVip_Effect();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "Effect_Type" ) )
							data.Effect_Type = Convert.ToInt32(reader.GetAttribute("Effect_Type"));
						if ( reader.MoveToAttribute( "Effect_Count" ) )
							data.Effect_Count = Convert.ToInt32(reader.GetAttribute("Effect_Count"));
						if ( reader.MoveToAttribute( "Isuse" ) )
							data.Isuse = Convert.ToInt32(reader.GetAttribute("Isuse"));
						if ( reader.MoveToAttribute( "Effect_Desc" ) )
							data.Effect_Desc = reader.GetAttribute("Effect_Desc");
						BaseVip_Effects.Add( data );
					}
				}
			}
		}
		break;
	  // List only. Both discount-rate columns are integers, so a rate such as "7.5" throws
	  // FormatException.
	  case "bt_onceitem_mode_list":
		{
			BaseOnceitem_Mode_Lists = new List<BaseOnceitem_Mode_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseOnceitem_Mode_List" )
					{
						BaseOnceitem_Mode_List data = new BaseOnceitem_Mode_List();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "OnceItemSlotID" ) )
							data.OnceItemSlotID = Convert.ToInt32(reader.GetAttribute("OnceItemSlotID"));
						if ( reader.MoveToAttribute( "OnceItemDiscountRate" ) )
							data.OnceItemDiscountRate = Convert.ToInt32(reader.GetAttribute("OnceItemDiscountRate"));
						if ( reader.MoveToAttribute( "OnceItemID" ) )
							data.OnceItemID = Convert.ToInt32(reader.GetAttribute("OnceItemID"));
						if ( reader.MoveToAttribute( "OnceItemMoneyType" ) )
							data.OnceItemMoneyType = Convert.ToInt32(reader.GetAttribute("OnceItemMoneyType"));
						if ( reader.MoveToAttribute( "OnceItemRechargeDiscountRate" ) )
							data.OnceItemRechargeDiscountRate = Convert.ToInt32(reader.GetAttribute("OnceItemRechargeDiscountRate"));
						if ( reader.MoveToAttribute( "OnceItemMoneyValue" ) )
							data.OnceItemMoneyValue = Convert.ToInt32(reader.GetAttribute("OnceItemMoneyValue"));
						BaseOnceitem_Mode_Lists.Add( data );
					}
				}
			}
		}
		break;
	  // List only. OnceItemRate is an integer per row, and nothing here totals the rates.
	  case "bt_onceitem_random_group":
		{
			BaseOnceitem_Random_Groups = new List<BaseOnceitem_Random_Group>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseOnceitem_Random_Group" )
					{
						BaseOnceitem_Random_Group data = new BaseOnceitem_Random_Group();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "OnceItemID" ) )
							data.OnceItemID = Convert.ToInt32(reader.GetAttribute("OnceItemID"));
						if ( reader.MoveToAttribute( "OnceItemRate" ) )
							data.OnceItemRate = Convert.ToInt32(reader.GetAttribute("OnceItemRate"));
						BaseOnceitem_Random_Groups.Add( data );
					}
				}
			}
		}
		break;
	  // Indexed by ID. OnceItemIconAsset is text and OnceItemEffect is an integer.
	  case "bt_onceitem_list":
		{
			BaseOnceitem_Lists = new List<BaseOnceitem_List>();
			BaseOnceitem_Lists_ID = new Dictionary<int, BaseOnceitem_List>();
			while ( reader.Read() ) 
	        {
	            if ( reader.NodeType == XmlNodeType.Element )
	            {
					if ( reader.Name == "BaseOnceitem_List" )
					{
						BaseOnceitem_List data = new BaseOnceitem_List();
						if ( reader.MoveToAttribute( "ID" ) )
							data.ID = Convert.ToInt32(reader.GetAttribute("ID"));
						if ( reader.MoveToAttribute( "OnceItemEffect" ) )
							data.OnceItemEffect = Convert.ToInt32(reader.GetAttribute("OnceItemEffect"));
						if ( reader.MoveToAttribute( "OnceItemIconAsset" ) )
							data.OnceItemIconAsset = reader.GetAttribute("OnceItemIconAsset");
						BaseOnceitem_Lists.Add( data );
						BaseOnceitem_Lists_ID.Add( data.ID , data );
					}
				}
			}
		}
		break;
	}
}
#endregion
}

}
