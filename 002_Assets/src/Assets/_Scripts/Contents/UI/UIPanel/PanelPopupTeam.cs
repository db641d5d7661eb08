/*
 * Shows the player's owned characters in a reusable grid next to a row of team slot buttons, and
 * lets the player pick, swap and clear team members for each preset team. When the panel opens, it
 * records a snapshot of every team's equipped serials in m_dicEquipSrl. Edits go straight to
 * AccountGameCharacterManager, and the snapshot is the baseline for deciding which teams changed
 * and whether a team may be left half filled. On close, it sends a preset request for each changed
 * team and leaves once the success notify arrives. If nothing changed, it leaves at once. Team
 * setting mode is a small state machine held in m_isTeamSettingMode, m_selectedCharSrl and
 * m_selectedSlot and driven by OnEventClickSlot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Game character list popup panel.
/// </summary>
public class PanelPopupTeam : UIPopupPanel
{
	/// <summary>
	/// Score, Attrib and Grade match the indexes of btnsSort, so SetSort shows only the button
	/// whose index equals the current type. Max is a sentinel meaning no sort has been chosen yet.
	/// </summary>
	private enum SortType
	{
		Score,
		Attrib,
		Grade,
		Max,
	}

#region Exported as inspector field variable

	[SerializeField]
	private GameObject btnGacha;
	[SerializeField]
	private GameObject btnClose;

	[SerializeField]
	private GameObject[] btnsSort;
	[SerializeField]
	private GameObject btnFilter;
	[SerializeField]
	private UILabel labelFilter;
	[SerializeField]
	private UILabel labelFilterAll;

	[SerializeField]
	private UISprite sprAttrib;
	[SerializeField]
	private UILabel labelTeamScore;
	[SerializeField]
	private UILabel labelNumCharacter;	// Display current number of characters
	[SerializeField]
	private UIGrid gridEquip;	// Display battle group of characters (nick, attribute display)
	[SerializeField]
	private UIObjectSlotTeamBtn[] slotTeamBtn;

	[SerializeField]
	private GameObject btnTeamSettingOn;
	[SerializeField]
	private GameObject btnTeamSettingOff;
	[SerializeField]
	private GameObject objBackGround;
	[SerializeField]
	private UIObjectSelectTeam scriptSelectTeam;	// Team selection settings

	[SerializeField]
	private UILabel labelRecommendScore;

	// possess character cell data
	public class CharacterCellData : IReuseCellData
	{
		/// <summary>
		/// Position of the character in the sorted list that includes padding cells. Padding cells
		/// (CharacterId -1) never get it set.
		/// </summary>
		public int m_Index;	// possess index
		public int Index
		{
			set {
				m_Index = value;
			}
			get {
				return m_Index;
			}
		}

		public bool _is_equiped; // 장착여부
		public AccountGameCharacter char_data;	// 캐릭터 데이터
		public UIObjectCharacterSlot slotObject;	// UI slot
		public Action<int, long> eventCharacterDetail;
		public Action<long> eventGetCharacter;
		public Action<AccountGameCharacter> eventProfileSelect;	// 초상화 이벤트
		public Action<int, int> eventSlotRecommendPossessCharacter;	// possess 캐릭터 추천유무 클릭

		/// <summary>
		/// Maps a grid slot view to the cell data it currently shows, so OnEventEquip can reach
		/// every live slot view. It is static, so its content is shared by all instances of this
		/// panel and must be cleared whenever the list is rebuilt.
		/// </summary>
		private static Dictionary<UIObjectCharacterSlot,CharacterCellData> dicSlotData = new Dictionary<UIObjectCharacterSlot, CharacterCellData>();
		/// <summary>
		/// Binds a slot view to cell data. If the view was already bound, the old cell's slotObject
		/// is set to null first, so that cell no longer refers to a view that now shows another
		/// character.
		/// </summary>
		public static void RegisterSlotObj(CharacterCellData cell_data, UIObjectCharacterSlot slot)
		{
			if(!dicSlotData.ContainsKey(slot))
			{
				dicSlotData.Add(slot, cell_data);
			}
			else
			{
				// 같은 index에 새로 들어오는 경우
				dicSlotData[slot].slotObject = null;
				dicSlotData.Remove(slot);
				dicSlotData.Add (slot, cell_data);
			}
		}
		public static Dictionary<UIObjectCharacterSlot,CharacterCellData> GetSlotData()
		{
			return dicSlotData;
		}
		public static void ClearSlotObj()
		{
			dicSlotData.Clear();
		}
	}
	[SerializeField]
	private UIReuseGrid customCharacterGrid;
#endregion

	// current selected team list data
	private Dictionary<long, CharacterCellData> m_dictSlotActiveCharacter = new Dictionary<long, CharacterCellData>();
	// equip serial list that each index
	private Dictionary<byte, List<long>> m_dicEquipSrl = new Dictionary<byte, List<long>>();
	// target data before select
	private SortType m_sortType = SortType.Max;
	/// <summary>
	/// Max works as a sentinel like m_sortType. SetFilter and SetSort return early when the value
	/// is unchanged, so resetting both to Max lets Init apply the defaults again.
	/// </summary>
	private CommonDefine.AddEquipType m_filterType = CommonDefine.AddEquipType.Max;
	// team setting mode
	private bool m_isTeamSettingMode = false;
	/// <summary>
	/// A serial of 0 together with a slot of -1 means nothing is selected in team setting mode. A
	/// slot of -1 with a non-zero serial means the selection came from the owned list rather than
	/// from a team slot.
	/// </summary>
	private long m_selectedCharSrl = 0;
	private int m_selectedSlot = -1;

	/// <summary>
	/// Wires each button to one of two click dispatchers. Each sort button goes to OnClickSort, and
	/// every other button goes to OnClickFunction, which tells them apart by reference. Team
	/// switches and team slot clicks are also routed here, and the grid is initialised empty.
	/// </summary>
	private void Awake()
	{
		UIEventListener.Get(btnGacha).onClick = OnClickFunction;
		UIEventListener.Get(btnClose).onClick = OnClickFunction;

		for (int i = 0, max = btnsSort.Length; i < max; ++i)
		{
			UIEventListener.Get(btnsSort[i]).onClick = OnClickSort;
		}
		UIEventListener.Get(btnFilter).onClick = OnClickFunction;
		UIEventListener.Get(btnTeamSettingOn).onClick = OnClickFunction;
		UIEventListener.Get(btnTeamSettingOff).onClick = OnClickFunction;
		UIEventListener.Get(objBackGround).onClick = OnClickFunction;

		scriptSelectTeam.eventSelectTeam = OnEventEquipTeamPositionSet;

		// connect slot's clicked event
		for (int i = 0, max = slotTeamBtn.Length; i < max; ++i)
		{
			slotTeamBtn[i].eventEquipSlot = OnEventClickSlot;
		}

		customCharacterGrid.InitData(null);
	}

	/// <summary>
	/// Clear(true) must run before Init: it resets sort and filter to Max, so SetFilter and SetSort
	/// do not skip their work as unchanged. The team is selected before Init, so the equipped flags
	/// built during the list refresh belong to the preset slot.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		Clear(true);

		scriptSelectTeam.SetTeam(CommonDefine.myroom_preset_slot_index.ToType<byte>());

		Init();

		// 승급
		ActionHandlerObject.AddEvent_CharacterUpgrade(OnResCharacterUpgrade);
		// 파티셋팅 바뀔때
		ActionHandlerObject.AddEvent_PresetCharacterEquip(OnResPresetCharacterEquip);

		// A positive serial stored in local data asks for that character's detail popup to open at
		// once. ReSultFaillOpenCharacterInfo then saves 0, so the popup opens only on this entry.
		long char_serial = Singleton<LocalData>.Instance.LoadInt64(LocalData.DataType.ResultCharacterSrl);
		if(char_serial > 0)
		{
			ReSultFaillOpenCharacterInfo(char_serial);
		}

		// The tutorial hook is attached only when the tutorial is currently waiting on the
		// CLICK_TEAM step.
		if(MonoSingleton<TutorialManager>.Instance_noneCreate != null && MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.CLICK_TEAM)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick = OnTutoClick;
		}
	}

	/// <summary>
	/// Opens the character detail popup limited to the current team, with this panel's swap and
	/// equip handlers. It then clears the stored serial so the request is consumed once.
	/// </summary>
	private void ReSultFaillOpenCharacterInfo(long serial)
	{
		PanelPopupCharacter popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharacter>("PanelPopupCharacter");
		popup.Show(PanelPopupCharacter.eViewType.CharDefault, serial, true,
			PanelPopupCharacter.eCharSelectType.OnlyTeam,
			scriptSelectTeam.TeamIndex, OnEventSwap, OnEventEquip);

		Singleton<LocalData>.Instance.SaveInt64(LocalData.DataType.ResultCharacterSrl, 0);
	}

	/// <summary>
	/// Drops the selection state, the cached cells and the team snapshots so the next OnIn starts
	/// fresh, then clears the team selector.
	/// </summary>
	protected override void OnStopPanel()
	{
		Clear(true);

		scriptSelectTeam.Clear();
	}

	/// <summary>
	/// On regaining focus, for example after a popup closes, it rebuilds the list and team row,
	/// because the popup may have changed equipment or characters.
	/// </summary>
	protected override void OnFocus()
	{
		RefreshData();
	}

	/// <summary>
	/// The filter is set without refreshing, because SetSort refreshes the list right after; this
	/// builds the grid once instead of twice. SetCurrEquip comes last and takes the snapshot that
	/// later change checks compare against.
	/// </summary>
	private void Init()
	{
		// set filter.
		SetFilter(CommonDefine.AddEquipType.None, false);
		// set sorting.
		SetSort(SortType.Score);
		// sustain current equip setting data
		SetCurrEquip();
	}

	/// <summary>
	/// Rebuilds both the owned list and the team slot row for the team selected now.
	/// </summary>
	private void RefreshData()
	{
		HaveCharacterRefresh();

		// refreshing current team's list
		UpdateTeamMembers(scriptSelectTeam.TeamIndex);
	}

	// 점수, 속성, 성급 순으로
	private int SortTeamList(AccountGameCharacter left, AccountGameCharacter right)
	{
		// Active characters always sort before inactive ones, because right is compared against
		// left and true ranks above false. Inside each group, the chosen key sorts in descending
		// order, and CharacterId breaks ties in ascending order so the order stays stable between
		// refreshes.
		if(left.IsActive != right.IsActive)
		{
			return right.IsActive.CompareTo(left.IsActive);
		}

		switch(m_sortType)
		{
			case SortType.Grade:
				if(left.BaseGradeLevel != right.BaseGradeLevel)
				{
					return right.BaseGradeLevel.CompareTo(left.BaseGradeLevel);
				}
				return left.CharacterId.CompareTo(right.CharacterId);
			case SortType.Attrib:
				if(left.AttributeValue != right.AttributeValue)
				{
					return right.AttributeValue.CompareTo(left.AttributeValue);
				}
				return left.CharacterId.CompareTo(right.CharacterId);
			case SortType.Score:
				if(left.StatSing != right.StatSing )
				{
					return right.StatSing.CompareTo(left.StatSing);
				}
				return left.CharacterId.CompareTo(right.CharacterId);
			default:
				return left.CharacterId.CompareTo(right.CharacterId);
		}
	}

	// possessed character list refreshing
	private void HaveCharacterRefresh()
	{
		// The active dictionary and the static slot map are rebuilt here from scratch. Any cell
		// data handed out earlier is dropped.
		m_dictSlotActiveCharacter.Clear();

		List<AccountGameCharacter> cell_list = new List<AccountGameCharacter>(Singleton<AccountGameCharacterManager>.Instance.GetGameCharacters());
		int count_having = 0;
		// Each grid row holds five cells. The list is padded so the inactive characters start on a
		// new row.
		int line_char_num = 5;
		int origin_size = cell_list.Count;

		if(m_filterType != CommonDefine.AddEquipType.None)
		{
			// origin_size is taken after filtering, so the count label and the loop bound cover
			// only the matching characters.
			cell_list.RemoveAll(r => r.Attribute != m_filterType);
			origin_size = cell_list.Count;
		}

		customCharacterGrid.ClearItem();

		cell_list.Sort(SortTeamList);

		int addActiveNum = cell_list.FindAll((r) => r.IsActive==true).Count;
		int add_remain_cell = 0;

		// Example: 12 active characters give 12 % 5 = 2, so 3 placeholders are inserted at index
		// 12. The inactive characters then start at index 15, the first cell of the fourth row.
		// With 10 active characters no padding is added.
		if(addActiveNum % line_char_num != 0)
		{
			List<AccountGameCharacter> temp_list = new List<AccountGameCharacter>();
			for(int i = 0, max = line_char_num - (addActiveNum % line_char_num); i < max; ++i)
			{
				temp_list.Add(new AccountGameCharacter());
			}
			add_remain_cell = temp_list.Count;
			cell_list.InsertRange(addActiveNum,temp_list);
		}
		// The loop bound adds the padding count, so every real character is still visited after
		// the insert.
		for(int i = 0, max = origin_size + add_remain_cell; i < max; ++i)
		{
			AccountGameCharacter table = cell_list[i];
			// Cells with CharacterId -1 are added bare. They get no index, no equipped flag and no
			// callbacks, so they cannot be clicked through to a character.
			if(table.CharacterId == -1)
			{
				CharacterCellData cell_data = new CharacterCellData();
				cell_data._is_equiped = false;
				cell_data.char_data = table;
				customCharacterGrid.AddItem(cell_data, false);
			}
			else
			{
				CharacterCellData cell_data = new CharacterCellData();
				cell_data.Index = i;
				// The equipped flag is read for the team chosen in the selector. Refreshing after
				// a team switch therefore updates which cells show as equipped.
				cell_data._is_equiped = Singleton<AccountGameCharacterManager>.Instance.IsEquiped(scriptSelectTeam.TeamIndex, table);
				cell_data.char_data = table;

				// Only active characters go into m_dictSlotActiveCharacter, keyed by serial.
				// Selection highlights and equip effects can only reach those cells.
				if(table.IsActive)
				{
					++count_having;
					m_dictSlotActiveCharacter.Add(cell_list[i].CharacterSrl, cell_data);
				}
				cell_data.eventCharacterDetail = OnEventClickSlot;
				cell_data.eventGetCharacter = OnEventCharacterScout;
				cell_data.eventProfileSelect = OnEventSoulProfile;
				customCharacterGrid.AddItem(cell_data, false);
			}
		}

		// Slot bindings are cleared before UpdateAllCellData, so the bindings made while the new
		// cells are displayed start from an empty map.
		CharacterCellData.ClearSlotObj();
		customCharacterGrid.UpdateAllCellData();
		// 카운트 갱신
		labelNumCharacter.text = Localization.Get("PanelPopupTeam_NumCharacterCout", count_having, origin_size);
	}

	// setting equip data that characters equip
	private void SetCurrEquip()
	{
		// Team indexes run from 1 up to max_team_index minus one. Each entry holds one serial per
		// slot in slot order, with 0 for an empty slot. Dictionary.Add throws on a key that
		// already exists, so m_dicEquipSrl must be emptied first, as Clear does.
		for(byte i = 1; i < CommonDefine.max_team_index; ++i)
		{
			AccountGameCharacter[] equips_ordered_by_slotIndex = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(i);
			List<long> check_serial = new List<long>();

			for(int j = 0, count = equips_ordered_by_slotIndex.Length; j < count; ++j)
			{
				check_serial.Add((equips_ordered_by_slotIndex[j] == null) ? 0 : equips_ordered_by_slotIndex[j].CharacterSrl);
			}
			m_dicEquipSrl.Add(i, check_serial);
		}
	}

	private void Clear(bool clear_all)
	{
		SetTeamSettingMode(false);

		if(clear_all)
		{
			m_sortType = SortType.Max;
			m_filterType = CommonDefine.AddEquipType.Max;
		}

		// possess character cell data destory all item.
		m_dictSlotActiveCharacter.Clear();
		CharacterCellData.ClearSlotObj();

		// equip data initializing
		foreach(var item in m_dicEquipSrl)
		{
			item.Value.Clear();
		}
		m_dicEquipSrl.Clear();
	}

	// 추천(추천 캐릭터를 먼저 필터링 하고 들어온 값으로 분류를 한다)
	private int RecommendSort(AccountGameCharacter prevCharacter, AccountGameCharacter nextCharacter)
	{
		// Orders recommended characters first, then by GradeLevel in descending order.
		int recommendCompare = nextCharacter.IsRecommend.CompareTo(prevCharacter.IsRecommend);
		if(recommendCompare == 0)
		{
			return nextCharacter.GradeLevel.CompareTo(prevCharacter.GradeLevel);
		}
		else
		{
			return nextCharacter.IsRecommend.CompareTo(prevCharacter.IsRecommend);
		}
	}

	// Empty slot check
	private bool EquipNullCheck()
	{
		// Returns false as soon as any team slot button holds no character, and true only when
		// every slot is filled.
		bool check = true;

		for( int i = 0; i < slotTeamBtn.Length; i++ )
		{
			if(slotTeamBtn[i].GetAccountCharacter == null)
			{
				check = false;
				break;
			}
		}
		return check;
	}

	// 이전 상태값을 보냈는지 체크
	private bool ChangepointEquipCheck(byte team_index)
	{
		// Scans the team in slot order against the snapshot and returns at the first empty slot or
		// the first difference. Example: snapshot [A,B,C,D,E] and now [A,F,C,D,E] give true at
		// slot 1. Snapshot [A,B,0,0,0] and now [A,B,null,...] give false at slot 2.
		List<long> old_datas = m_dicEquipSrl[team_index];
		AccountGameCharacter[] src_datas = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(team_index);

		for(int i = 0, max = src_datas.Length; i < max; ++i)
		{
			if(src_datas[i] == null)	// it's still null slot
			{
				return false;
			}
			if(old_datas[i] != src_datas[i].CharacterSrl)	// there have been changed posswess data
			{
				return true;
			}
		}

		return false;
	}

	#region Functions for team setting diagonal char panel
	// 팀 셋팅 모드에서 선택한 캐릭터
	private void SetTeamSettingSelect(int slot_num, long serial)
	{
		// A serial of 0 means an empty team slot was clicked, and only that slot is highlighted.
		// Otherwise every other slot is marked as a possible target. The slot already holding the
		// character is highlighted and excluded, and so is its list cell if that cell is bound to
		// a view.
		m_selectedCharSrl = serial;
		m_selectedSlot = slot_num;

		if(serial == 0)      // 팀 해제
		{
			slotTeamBtn[slot_num].SetSelected(true);
		}
		else	// 팀 셋팅
		{
			for(int i = 0, imax = slotTeamBtn.Length; i < imax ; ++i)
			{
				bool enable = !(slot_num == i);
				// 이미 놓았던 슬롯을 다시 클릭한 경우
				if(slotTeamBtn[i].GetAccountCharacter != null && slotTeamBtn[i].GetAccountCharacter.CharacterSrl == serial)
				{
					slotTeamBtn[i].SetSelected(true);
					enable = false;
				}
				slotTeamBtn[i].SetWillBeTargetEffect(enable);
			}

			if(m_dictSlotActiveCharacter.ContainsKey(serial) && m_dictSlotActiveCharacter[serial].slotObject != null)
			{
				m_dictSlotActiveCharacter[serial].slotObject.SetSelected(true);
			}
		}
	}

	/// <summary>
	/// Returns the index of the team slot holding the given serial, or -1 if no slot holds it.
	/// </summary>
	private int GetSlotNum(long serial)
	{
		int index = -1;
		for(int i = 0, max = slotTeamBtn.Length; i < max; ++i)
		{
			if(slotTeamBtn[i].GetAccountCharacter == null)
			{
				continue;
			}

			if(serial == slotTeamBtn[i].GetAccountCharacter.CharacterSrl)
			{
				index = i;
				break;
			}
		}
		return index;
	}

	// 팀 셋팅 모드에서의 팀 변경 (team order change on diagonal panel)
	private void SetTeamSettingChange(int slot_num, long serial)
	{
		// Both the previous and the new click carry a slot index, or -1 when they came from the
		// owned list. If both are negative, two list characters were picked and nothing changes.
		int num = Mathf.Max(m_selectedSlot, slot_num);
		if( num < 0 )
		{
			return;
		}

		// Each click that came from the list is resolved to the team slot holding that character,
		// if there is one.
		int prev_num = m_selectedSlot;
		if( m_selectedSlot < 0 )
		{
			prev_num = GetSlotNum( m_selectedCharSrl );
		}

		{
			int new_num = slot_num;
			if( slot_num < 0 )
			{
				new_num = GetSlotNum( serial );
			}

			// If both characters sit in team slots, they trade places. Example: X was selected
			// from the list and sits in slot 1, then slot 3 holding Z is clicked. prev_num is 1
			// and new_num is 3, so slot 1 gets Z and slot 3 gets X.
			if( prev_num >= 0 && new_num >= 0 )
			{
				Singleton<AccountGameCharacterManager>.Instance.Equip(scriptSelectTeam.TeamIndex, prev_num, serial);
				Singleton<AccountGameCharacterManager>.Instance.Equip(scriptSelectTeam.TeamIndex, new_num, m_selectedCharSrl);
				UpdateTeamMembers(scriptSelectTeam.TeamIndex);
			}
			else
			{
				// Otherwise one side is a list character not on the team, and it goes into the
				// team slot side (num). Example: slot 2 holding X is selected, then list character
				// Y is clicked. num is 2 and new_num is -1, so Y is equipped into slot 2.
				long char_srl = (slot_num < 0) ? serial : m_selectedCharSrl;
				Singleton<AccountGameCharacterManager>.Instance.Equip(scriptSelectTeam.TeamIndex, num, char_srl );
				OnEventEquip(char_srl);
			}
		}
	}

	// 팀 셋팅용 배경 선택 초기화
	private void ClearTeamSettingEnv()
	{
		// Removes every selection and target highlight, including the list cell of the selected
		// character when it is bound, then resets the selection to nothing.
		for(int i = 0, imax = slotTeamBtn.Length; i < imax ; ++i)
		{
			slotTeamBtn[i].SetSelected(false);
			slotTeamBtn[i].SetWillBeTargetEffect(false);
		}

		if(m_dictSlotActiveCharacter.ContainsKey(m_selectedCharSrl) && m_dictSlotActiveCharacter[m_selectedCharSrl].slotObject != null)
		{
			m_dictSlotActiveCharacter[m_selectedCharSrl].slotObject.SetSelected(false);
		}

		m_selectedCharSrl = 0;
		m_selectedSlot = -1;
	}
	#endregion

	/// <summary>
	/// Leaving the mode clears the highlights. Either way, the selection is reset, and the two
	/// toggle buttons show opposite states. btnTeamSettingOn is visible only while the mode is on,
	/// and clicking it leaves the mode.
	/// </summary>
	private void SetTeamSettingMode(bool enable)
	{
		if(!enable)
		{
			ClearTeamSettingEnv();
		}

		m_selectedCharSrl = 0;
		m_selectedSlot = -1;

		m_isTeamSettingMode = enable;
		btnTeamSettingOn.SetActive(enable);
		btnTeamSettingOff.SetActive(!enable);
	}

	// refresh members that including team's list ( used team's list )
	private void UpdateTeamMembers(byte team_index)
	{
		// below diagonal panel
		int charScoreStar = 0;
		// The equip array is indexed by slot and is read for slotTeamBtn.Length entries. A null
		// entry is an empty slot and adds nothing to the recommend total.
		AccountGameCharacter[] equips_ordered_by_slotIndex = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(team_index);
		for(int i = 0, imax = slotTeamBtn.Length; i < imax ; ++i)
		{
			slotTeamBtn[i].SetData(i, equips_ordered_by_slotIndex[i]);

			if(equips_ordered_by_slotIndex[i] != null)
			{
				charScoreStar += equips_ordered_by_slotIndex[i].GetRecommendStarScore;
			}
		}

		int charStar = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(team_index);
		labelTeamScore.text = charStar.ToString();
		// The recommend label is shown only when the team's summed recommend score is positive,
		// and is blank otherwise.
		if(charScoreStar > 0)
			labelRecommendScore.text = Localization.Get("NumberPlus", charScoreStar);
		else
			labelRecommendScore.text = string.Empty;
	}

	/// <summary>
	/// Sends one preset request for each team that differs from the snapshot, with the serials of
	/// all five slots in order. The panel closes through OnResPresetCharacterEquip when the server
	/// confirms. When nothing changed, it leaves at once.
	/// </summary>
	private void CheckRequestPacket()
	{
		bool packet_send = false;
		for(byte i = 1, max = CommonDefine.max_team_index.ToType<byte>(); i < max; ++i)
		{
			if(ChangepointEquipCheck(i))	// gracefully someone changed for equip member
			{
				packet_send = true;
				AccountGameCharacter[] equips_ordered_by_slotIndex = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(i);
				// send packet.
				MonoSingleton<RWebSocketClientManager>.Instance.Request_PresetCharacterEquip(i,
					equips_ordered_by_slotIndex[0].CharacterSrl,
					equips_ordered_by_slotIndex[1].CharacterSrl,
					equips_ordered_by_slotIndex[2].CharacterSrl,
					equips_ordered_by_slotIndex[3].CharacterSrl,
					equips_ordered_by_slotIndex[4].CharacterSrl
				);
			}
		}
		if(!packet_send) // out of this panel with directly
			Out();
	}

	/// <summary>
	/// Returns false if the team has no snapshot, if a slot that held a character is now empty, or
	/// if the team mixes empty and filled slots. Example: [A,B,null,null,null] with snapshot
	/// [A,B,0,0,0] passes the first loop but fails the second. A full team, or an empty team that
	/// was already empty, returns true.
	/// </summary>
	private bool CheckTeamChangable(byte team_index)
	{
		if(!m_dicEquipSrl.ContainsKey(team_index))
		{
			return false;
		}

		AccountGameCharacter[] members = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(team_index);
		List<long> prevMembers = m_dicEquipSrl[team_index];
		bool isEmpty = false;

		for(int i = 0, count = members.Length; i < count; ++i)
		{
			if(members[i] == null)
			{
				isEmpty = true;
				if(prevMembers[i] != 0)
				{
					return false;
				}
			}
		}

		for(int i = 0, count = members.Length; i < count; ++i)
		{
			if(members[i] != null && isEmpty)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Equips each serial from the snapshot back into its slot, including 0 for slots that were
	/// empty when the snapshot was taken. Teams without a snapshot are left alone.
	/// </summary>
	private void ResetTeamData(byte team_index)
	{
		if(!m_dicEquipSrl.ContainsKey(team_index))
		{
			return;
		}

		List<long> prevMembers = m_dicEquipSrl[team_index];

		for(int i = 0, count = prevMembers.Count; i < count; ++i)
		{
			Singleton<AccountGameCharacterManager>.Instance.Equip(team_index, i, prevMembers[i]);
		}
	}
#region Event
	/// <summary>
	/// Team slot buttons and owned list cells both call this handler. A non-negative slot_num means
	/// a team slot was clicked, so the detail popup is limited to the team; otherwise it opens for
	/// all characters.
	/// </summary>
	private void OnEventClickSlot(int slot_num, long serial)
	{
		// 현재 편성중
		if(!m_isTeamSettingMode)
		{
			// 캐릭터 상세정보
			if(serial != 0)
			{
				// 팀에 등록되어 있는 경우 - 상세정보
				PanelPopupCharacter popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharacter>("PanelPopupCharacter");
				popup.Show(PanelPopupCharacter.eViewType.CharDefault, serial, true,
					(slot_num >= 0) ? PanelPopupCharacter.eCharSelectType.OnlyTeam : PanelPopupCharacter.eCharSelectType.All,
					scriptSelectTeam.TeamIndex, OnEventSwap, OnEventEquip);
			}
		}
		// 셋팅 중일때
		else
		{
			// 선택된 캐릭터가 없을 때 (처음 선택했을 때)
			if(m_selectedCharSrl == 0 && m_selectedSlot < 0)
			{
				SetTeamSettingSelect( slot_num, serial );
			}
			// 동일 캐릭 선택 시 해제
			else if(m_selectedCharSrl == serial)
			{
				SetTeamSettingMode( false );
			}
			// 팀원 교체
			else
			{
				SetTeamSettingChange( slot_num, serial );
				ClearTeamSettingEnv();
			}
		}
	}

	/// <summary>
	/// When the player leaves a team that CheckTeamChangable rejects, a warning box opens and the
	/// switch is not refreshed here. Confirming it calls OnEventResetTeamData, which restores the
	/// team being left.
	/// </summary>
	private void OnEventEquipTeamPositionSet(byte prev_team_index, byte team_index)
	{
		SetTeamSettingMode(false);

		if(prev_team_index > 0 && !CheckTeamChangable(prev_team_index))
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_Common"), Localization.Get("TeamSettingWarning"), PanelPopupMsgBox.BtnType.OkCancel, OnEventResetTeamData);
			return;
		}

		UpdateTeamMembers(team_index);
		// 보유한 캐릭터정보 갱신
		customCharacterGrid.m_ReuseScrollView.ResetPosition();
		HaveCharacterRefresh();
	}

	private void OnEventResetTeamData()
	{
		// Restores the previous team from its snapshot, then redraws the team that is now
		// selected.
		ResetTeamData(scriptSelectTeam.PrevTeamIndex);
		UpdateTeamMembers(scriptSelectTeam.TeamIndex);
	}

	/// <summary>
	/// Runs after the close warning is confirmed. It restores every team that CheckTeamChangable
	/// rejects, then sends requests for any remaining changes, or leaves.
	/// </summary>
	private void OnEventCloseReset()
	{
		for(byte i = 1, max = CommonDefine.max_team_index.ToType<byte>(); i < max; ++i)
		{
			if(!CheckTeamChangable(i))
			{
				ResetTeamData(i);
			}
		}
		CheckRequestPacket();
	}

	/// <summary>
	/// Turns the equip effect off on every bound slot view, then turns it on only for characters
	/// equipped in the current team that have a bound cell. The characterSrl argument is not read.
	/// </summary>
	private void OnEventEquip(long characterSrl)
	{
		var dic = CharacterCellData.GetSlotData();
		foreach(var item in dic)
		{
			item.Key.SetEquipChange(false);
		}

		// 착용 effect
		AccountGameCharacter[] equips = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(scriptSelectTeam.TeamIndex);
		for(int i = 0; i < equips.Length; ++i)
		{
			if(equips[i] == null)
				continue;

			var equip_character = equips[i].CharacterSrl;
			if(!m_dictSlotActiveCharacter.ContainsKey(equip_character))
				continue;

			if(m_dictSlotActiveCharacter[equip_character].slotObject == null)
				continue;

			m_dictSlotActiveCharacter[equip_character].slotObject.SetEquipChange(true);
		}
		UpdateTeamMembers(scriptSelectTeam.TeamIndex);
	}
	// Team Member Swap
	private void OnEventSwap(long characterSrl)
	{
		// The position popup receives UpdateTeamMembers as its callback, so the team row redraws
		// after a swap.
		PanelPopupTeamJoinPosition popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeamJoinPosition>("PanelPopupTeamJoinPosition");
		popup.SetTeamIndex = scriptSelectTeam.TeamIndex;
		popup.SetCharacterSrl = characterSrl;
		popup.eventSwap = UpdateTeamMembers;
		UIPopupPanelManager.PlayPopup(popup);
	}
	// Scout
	private void OnEventCharacterScout(long characterSrl)
	{
		// Leaves team setting mode before opening another popup, so no selection or highlight is
		// left behind.
		if(m_isTeamSettingMode)
		{
			SetTeamSettingMode(false);
		}

		PanelPopupScout popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScout>("PanelPopupScout");
		popup.SetCharacterSrl = characterSrl;
		UIPopupPanelManager.PlayPopup(popup, true);
	}
	// Soul profile
	private void OnEventSoulProfile(AccountGameCharacter accountCharacter)
	{
		// Leaves setting mode before showing the piece info popup, as the scout handler does.
		if(m_isTeamSettingMode)
		{
			SetTeamSettingMode(false);
		}

		PanelPopupPieceInfo popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupPieceInfo>("PanelPopupPieceInfo");
		popup.SetAccountGameCharacter = accountCharacter;
		UIPopupPanelManager.PlayPopup(popup, true);
	}

	// callback - 승급 완료
	private void OnResCharacterUpgrade(RCommon.CharacterUpgradeNotify notify)
	{
		// Reacts only to a successful notify for a character this account still owns. When its
		// GradeLevel equals its GradeMin, the list is rebuilt.
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			AccountGameCharacter temp;
			if(Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(notify.RefreshCharacterInfo.CharacterSrl, out temp))
			{
				// 최대 승급 도달, 승급 목록에서 제거
				if(temp.GradeLevel == temp.BaseCharacterData.GradeMin)
				{
					// The snapshot is copied before Clear(false), which empties it while keeping
					// sort and filter. After SetCurrEquip rebuilds it from the current equips, the
					// copy is put back. Change checks therefore still compare against the state
					// from when the panel opened, not the unsent edits.
					Dictionary<byte, List<long>> saved_equip = new Dictionary<byte, List<long>>();
					foreach(var item in m_dicEquipSrl)
					{
						saved_equip.Add(item.Key, new List<long>(item.Value));
					}
					Clear(false);
					HaveCharacterRefresh();
					SetCurrEquip();
					foreach(var item in saved_equip)
					{
						m_dicEquipSrl[item.Key] = item.Value;
					}
				}
			}
		}
	}
	// callback - 파티셋팅
	private void OnResPresetCharacterEquip(RCommon.PresetCharacterEquipNotify notify)
	{
		// Closes the panel only on a successful preset notify, so the panel stays open when the
		// save request fails.
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// 로비로 돌아가기
			Out();
		}
	}
	// 튜토리얼 진행중 터치시
	private void OnTutoClick()
	{
		// Each tutorial step drives this panel. CLICK_CHAR turns on setting mode. CLICK_BATCH
		// clicks the named owned slot by sending OnClickFunction to it. TUTO_COMPLETE turns
		// setting mode off.
		if(MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.CLICK_CHAR)
		{
			SetTeamSettingMode(true);
			MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.CLICK_CHAR);
		}
		else if(MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.CLICK_BATCH)
		{
			{
				var find_trans = FindButton(FindPanel("PanelPopupTeam"), "slotPossess(Clone): 0x0");
				find_trans.SendMessage("OnClickFunction", find_trans.gameObject);
			}
			MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.CLICK_BATCH);
		}
		else if(MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TUTO_COMPLETE)
		{
			SetTeamSettingMode(false);
		}
	}
#region Tutorial Utility
	/// <summary>
	/// Looks up the root object by its exact name first, then with "(Clone)" added for instantiated
	/// copies. It returns null if neither name is found.
	/// </summary>
	private Transform FindPanel(string panelName)
	{
		GameObject objFindPanel = GameObject.Find(panelName);
		if(objFindPanel == null)
		{
			panelName += "(Clone)";
			objFindPanel = GameObject.Find(panelName);
			if(objFindPanel == null)
			{
				return null;
			}
		}
		return objFindPanel.transform;

	}
	/// <summary>
	/// Depth-first search that checks the node itself before its children and returns the first
	/// transform with a matching name. It returns null for a null panel or when nothing matches.
	/// </summary>
	private Transform FindButton(Transform panel, string buttonName)
	{
		if(panel == null)
		{
			return null;
		}

		if(panel.name == buttonName)
		{
			return panel;
		}

		for(int i = 0; i < panel.childCount; ++i)
		{
			Transform find = FindButton(panel.GetChild(i), buttonName);
			if(find != null)
			{
				return find;
			}
		}
		return null;
	}
#endregion
#endregion

	// table list refreshing
	private void SetSort(SortType type)
	{
		// Setting the type already in use does nothing. Otherwise only the matching sort button
		// stays visible, and the list is rebuilt from the top.
		if(m_sortType == type)
			return;

		for(int i = 0, max = btnsSort.Length; i < max ; ++i)
		{
			btnsSort[i].SetActive(i == (int)type);
		}
		m_sortType = type;
		customCharacterGrid.m_ReuseScrollView.ResetPosition();
		HaveCharacterRefresh();
	}

	/// <summary>
	/// Cycles the attribute filter: None moves to Vocal, Entertainment goes back to None, and any
	/// other type moves to the next enum value.
	/// </summary>
	private void SetNextFilter()
	{
		if(m_filterType == CommonDefine.AddEquipType.None)
		{
			SetFilter(CommonDefine.AddEquipType.Vocal);
		}
		else if(m_filterType == CommonDefine.AddEquipType.Entertainment)
		{
			SetFilter(CommonDefine.AddEquipType.None);
		}
		else
		{
			SetFilter(((int)m_filterType + 1).ToType<CommonDefine.AddEquipType>());
		}
	}

	/// <summary>
	/// The None filter shows the localized "all" label. Any other type shows its name and small
	/// icon, both looked up by the same attribute image index.
	/// </summary>
	private void SetFilter(CommonDefine.AddEquipType type, bool refresh_list = true)
	{
		// 동일 타입일때
		if(m_filterType == type)
			return;

		m_filterType = type;
		// 클릭을 하여 다음 타입이 결정되었을때
		if(type == CommonDefine.AddEquipType.None)		// all
		{
			labelFilterAll.gameObject.SetActive(true);
			labelFilterAll.text = Localization.Get("GameCharacterAttributeAll");
			labelFilter.gameObject.SetActive(false);
		}
		else
		{
			labelFilterAll.gameObject.SetActive(false);
			labelFilter.gameObject.SetActive(true);
			int index = CommonDefine.GetAttributeImageIndex(type);
			labelFilter.text = Localization.Get(CommonDefine.ATTRIB_NAME[index]);
			sprAttrib.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[index];
		}

		if(refresh_list)
		{
			customCharacterGrid.m_ReuseScrollView.ResetPosition();
			HaveCharacterRefresh();
		}
	}
	// 정렬 버튼 클릭
	private void OnClickSort( GameObject go )
	{
		// Only the button for the current type is visible, so the button at index i is replaced by
		// type i+1, and index 2 wraps to 0. Clicking therefore cycles Score, Attrib, Grade and
		// back to Score.
		for( int i = 0, max = btnsSort.Length; i < max; ++i )
		{
			if( btnsSort[i] == go )
			{
				int toType = 0;

				if(i==2)
					toType = 0;
				else
					toType = i+1;

				SetSort( toType.ToType<SortType>() );
				break;
			}
		}
	}

	/// <summary>
	/// Tells buttons apart by reference. The background click counts only in setting mode, where it
	/// cancels the selection.
	/// </summary>
	private void OnClickFunction(GameObject go)
	{
		// GACHA
		if( go == btnGacha )
		{
			if(m_isTeamSettingMode)
			{
				SetTeamSettingMode(false);
			}
			PanelPopupStore popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
			popup.SetStoreType = CommonDefine.StoreMenuType.Gacha;
			
			UIPopupPanelManager.PlayPopup(popup, true);
		}
		// CLOSE
		else if( go == btnClose )
		{
			if(m_isTeamSettingMode)
			{
				SetTeamSettingMode(false);
			}
			// One team that fails CheckTeamChangable is enough to show the warning before closing.
			// Confirming it runs OnEventCloseReset. If every team passes, changes are sent or the
			// panel closes at once.
			bool changeCheck = false;
			for(byte i = 1, max = CommonDefine.max_team_index.ToType<byte>(); i < max; ++i)
			{
				if(!CheckTeamChangable(i))
				{
					changeCheck = true;
					break;
				}
			}

			if(changeCheck)
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_Common"), Localization.Get("TeamSettingWarning"), PanelPopupMsgBox.BtnType.OkCancel, OnEventCloseReset);
			else
				CheckRequestPacket();
		}
		// FILTER
		else if( go == btnFilter )
		{
			SetNextFilter();
		}
		// TEAM_OUT
		else if( go == btnTeamSettingOn )
		{
			// Leaving setting mode through this button first rebuilds the list and team row, then
			// clears the selection.
			RefreshData();
			SetTeamSettingMode(false);
		}
		else if( go == btnTeamSettingOff )
		{
			SetTeamSettingMode(true);
		}
		// SET_OFF
		else if( go == objBackGround && m_isTeamSettingMode )
		{
			SetTeamSettingMode(false);
		}
	}
}
