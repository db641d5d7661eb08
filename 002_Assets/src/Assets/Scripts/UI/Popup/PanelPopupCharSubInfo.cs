/*
 * Shows one selected character's stats, soul, skill slot and equipment slots, plus the action
 * buttons for detail, equip, random level-up, soul gacha or awakening, grade-up, soul selling and
 * team placement. OnAwaken wires every button and slot to the single OnClickFunction, which
 * branches on the clicked object. OnIn subscribes to server responses and the shared equip-slot
 * event, and OnOut unsubscribes from that event and clears the child widgets. OnUpdateData redraws
 * everything from the character. Successful equip, unequip and enchant responses re-run that
 * redraw, while skill responses refresh only the skill slot.
 */
using System;
using UnityEngine;
using RCommon;

public class PanelPopupCharSubInfo : PanelPopupCharSub
{
    #region Object Variables
    [SerializeField]	private UIObjectSimpleCharStat		scriptCharStat;
    [SerializeField]	private UIObjectCharacterSoul		scriptSoul;
    [SerializeField]	private UIObjectSkillSlot			scriptSkillSlot;
    [SerializeField]	private UIObjectImageFromAsset		scriptCostumeImage;
    [SerializeField]	private UILabel						labelCostumeName;
    [SerializeField]	private UILabel						labelStar;
    [SerializeField]	private GameObject					btnDetail;
    [SerializeField]	private GameObject					btnCostume;
    [SerializeField]	private GameObject					btnEquip;
    /// <summary>
    /// Alarm marker toggled by CheckRandomLevelUpAlram when a random level-up is unlocked, possible
    /// and affordable.
    /// </summary>
    [SerializeField]	private GameObject					objRandomLevelUpAlram;
    [SerializeField]	private UIObjectOnOffUserLock		scriptRandomLvup;
    [SerializeField]	private GameObject					btnSoulInfo;
    [SerializeField]	private UIObjectOnOff				scriptSoulGacha;
    [SerializeField]	private UILabel						labelSoulGachaBtn;
    [SerializeField]	private UIObjectOnOffUserLock		scriptGradeUp;
    [SerializeField]	private GameObject					btnSellSoul;
    [SerializeField]	private GameObject					btnChangePos;
    [SerializeField]	private GameObject					btnJoinTeam;
    [SerializeField]	private AudioClip					skillUpAudioClip;
    /// <summary>
    /// Equipment slot widgets: array index i stands for ItemType value i + 1, and at least
    /// max_equip_slot entries are required.
    /// </summary>
    [SerializeField]	private UIObjectSlotEquip[]			slots = null;
    [SerializeField]	private AudioClip					audioClick;
	[SerializeField]	private UIObjectEventAlram 			scriptEventSoulAlram;
	[SerializeField]	private UIObjectEventAlram 			scriptEventLevelUpAlram;
    #endregion
    #region Virtual
    /// <summary>
    /// Runs once per panel instance, so click handlers and skill-slot callbacks are assigned here
    /// rather than on every OnIn.
    /// </summary>
    protected override void OnAwaken( )
    {
        UIEventListener.Get( btnDetail ).onClick = OnClickFunction;
        UIEventListener.Get( btnEquip ).onClick = OnClickFunction;
        // The random level-up widget is clickable through its BtnObj child, and OnClickFunction
        // compares against that same object.
        UIEventListener.Get( scriptRandomLvup.BtnObj ).onClick = OnClickFunction;
        UIEventListener.Get( scriptSoulGacha.gameObject ).onClick = OnClickFunction;
        UIEventListener.Get( scriptGradeUp.gameObject ).onClick = OnClickFunction;
        UIEventListener.Get( btnSellSoul ).onClick = OnClickFunction;
        UIEventListener.Get( btnChangePos ).onClick = OnClickFunction;
        UIEventListener.Get( btnJoinTeam ).onClick = OnClickFunction;

        scriptSkillSlot.eventBuySkillPoint = OnEventBuySkillPoint;
        scriptSkillSlot.eventUpgradeSkill = OnEventUpgradeSkill;
        // Both lock-aware buttons get their unlock level from game config; UnlockLevel is later
        // shown in the "UserLevelLock" notice.
        scriptRandomLvup.SetData( MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt( "CharLvRandomUpLevel" ) );
        scriptGradeUp.SetData( MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt( "CharGradeUpLevel" ) );

        // Each slot shares OnClickFunction, which finds the clicked slot by comparing game objects
        // in the same index order.
        for( int i = 0 ; i < ( int ) CommonDefine.max_equip_slot ; ++i )
        {
            UIEventListener.Get( slots[i].gameObject ).onClick = OnClickFunction;
        }
    }

    protected override void OnIn( bool bFirstCall )
    {
        base.OnIn( bFirstCall );

        // Server response handlers are registered each time the panel is shown, so the skill,
        // equip and enchant results below reach this panel.
        ActionHandlerObject.AddEvent_CharacterSkillUpgrade( OnResCharacterSkillUpgrade );
        ActionHandlerObject.AddEvent_BuySkillPoint( OnResBuySkillPoint );
        ActionHandlerObject.AddEvent_ItemEquip( OnResItemEquip );
        ActionHandlerObject.AddEvent_ItemUnEquip( OnResItemUnEquip );
		ActionHandlerObject.AddEvent_ItemEnchant( OnResItemEnchant );

        // eventEquipSlotSelected is static and shared with PanelPopupCharacter, so the handler has
        // to be removed in OnOut to avoid calls on a hidden panel.
        PanelPopupCharacter.eventEquipSlotSelected += OnEquipSlotSelected;

		// Soul and level-up event tags are refreshed on entry from the data manager's current
		// event flags.
		scriptEventSoulAlram.SetData( MonoSingleton<XtsDataManager>.Instance.GetCharacterSoulEventFlag(), UIObjectEventAlram.EventTagType.EventSoul );
		scriptEventLevelUpAlram.SetData( MonoSingleton<XtsDataManager>.Instance.GetCharacterLevelUpEventFlag(), UIObjectEventAlram.EventTagType.EventLevelUp );

        // Resets the saved inventory sort state, so slot clicks start from a clean selection.
        PanelPopupCharSub.SaveInvenSortType( 0, 0, 0 );
    }

    protected override void OnOut( )
    {
        base.OnOut( );

        PanelPopupCharacter.eventEquipSlotSelected -= OnEquipSlotSelected;

        scriptSoul.Clear();
        scriptSkillSlot.Clear();
        scriptCostumeImage.Clear();
    }

    protected override void OnFocus( )
    {
        // Re-reads soul data without a character argument when the panel regains focus.
        scriptSoul.SetData();
    }

    #endregion
    #region Override
    /// <summary>
    /// Full redraw for the given character, also called by the network handlers below after
    /// equipment changes.
    /// </summary>
    protected override void OnUpdateData( AccountGameCharacter target )
    {
        base.OnUpdateData( target );

        scriptCharStat.SetData( target );
        labelStar.text = Localization.Get( "Number", target.StarPoint );

        AccountGameCharacterSkill skill = target.GetAccountGameCharacterSkill();
        scriptSkillSlot.SetData( target.Level, skill );
        scriptSoul.SetData( target );
     
        // Soul selling and grade-up share a spot: selling appears once the character is at max
        // grade or can awaken, and grade-up appears otherwise.
        btnSellSoul.SetActive( target.IsMaxGrade || target.IsWakeUpPossible );
        scriptGradeUp.SetActive( btnSellSoul.activeSelf == false );

        scriptGradeUp.Refresh();
        // Random level-up is disabled at max level; CheckRandomLevelUpAlram at the end applies its
        // own level-up check to the alarm.
        scriptRandomLvup.SetEnable( target.IsMaxLevel == false );

        for( int i = 0 ; i < ( int ) CommonDefine.max_equip_slot ; i++ )
        {
            // Slot i shows the item of type i + 1, so slot 0 maps to ItemType value 1 and value 0
            // (None) never has a slot.
            slots[i].SetData( target, (CommonDefine.ItemType)(i + 1) );
        }

        // In team-position mode exactly one of the two team buttons shows: change position if the
        // character is already in team teamIndex, join team otherwise.
        if( isChangePos == true )
        {
            btnChangePos.SetActive( target.IsEquiped( teamIndex ) );
            btnJoinTeam.SetActive( btnChangePos.activeSelf == false );
        }
        else
        {
            btnChangePos.SetActive( false );
            btnJoinTeam.SetActive( false );
        }
        
        // The soul gacha label is optional in the prefab, so its text and enabled state are set
        // only when it exists.
        if( labelSoulGachaBtn != null )
        {
            // At max grade and awakened, the button is disabled with the success label; at max
            // grade not yet awakened, it stays the gacha button.
            if( target.IsMaxGrade )
            {
                if( target.IsWakeGrade )
                {
                    scriptSoulGacha.SetEnable( false );
                    labelSoulGachaBtn.text = Localization.Get( "btnLabelMaxGradeSuccess" );
                }
                else {
                    scriptSoulGacha.SetEnable( true );
                    labelSoulGachaBtn.text = Localization.Get( "btnLabelSoulGacha" );
                }
            }
            else
            {
                scriptSoulGacha.SetEnable( true );

                // Below max grade the button is always enabled, but it reads as the max-grade
                // (awakening) button when awakening is possible.
                if( target.IsWakeUpPossible )
                {
                    labelSoulGachaBtn.text = Localization.Get( "btnLabelMaxGrade" );
                }
                else
                {
                    labelSoulGachaBtn.text = Localization.Get( "btnLabelSoulGacha" );
                }
            }
        }

        CheckRandomLevelUpAlram();
    }
    #endregion
    #region DataControl

    // 장착 슬롯에 아이템이 있을 때 클릭했으면 장착상세로
    // 장착 슬롯에 아이템이 없을 때 클릭했으면 가방으로
    void OnEquipSlotSelected( CommonDefine.ItemType type, ItemInfo item_data )
    {
        // The shared slot event can fire while another view has focus; only the focused panel
        // switches views.
        if( IsFocus == false )
        {
            return;
        }

        AccountGameCharacterItem eqipped = selectedCharacter.GetAccountGameCharacterItem( type );
        // An empty slot or an unequipped item opens the character inventory, and an equipped item
        // opens its equipment detail.
        if( eqipped == null || eqipped.IsEquip == false )
        {
            Utility.SafeInvoke( PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharInven );
        }
        else
        {
            Utility.SafeInvoke( PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharEquipDetail );
        }
    }

    #endregion
    #region EventHandling
    /// <summary>
    /// One handler for every wired button and slot; the first branch whose object matches the
    /// sender wins, and equipment slots are checked last.
    /// </summary>
    void OnClickFunction( GameObject obj )
    {
        if( obj == btnDetail )
        {
            Utility.SafeInvoke( PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharDetail );
        }
        else if( obj == btnEquip )
        {
            // The equip button reuses the slot selection event with ItemType.None and no item, not
            // tied to any specific slot.
            PanelPopupCharacter.eventEquipSlotSelected( CommonDefine.ItemType.None, null );
        }
        else if( obj == scriptRandomLvup.BtnObj )
        {
            // The user-level lock is checked before the character's own level-up possibility, so a
            // locked feature always shows the unlock level first.
            if( scriptRandomLvup.IsActivated == true )
            {
                if( selectedCharacter.IsLevelUpPossible == true )
                {
                    PanelPopupRandomLvUp popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRandomLvUp>( "PanelPopupRandomLvUp" );
                    popup.SetData( selectedCharacter );
                    
                    UIPopupPanelManager.PlayPopup( popup );
                }
                else
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "MessageBox_ShortNotify_NotRandomLv" ), 2.0f );
                }
            }
            else
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "UserLevelLock", scriptRandomLvup.UnlockLevel ), 2.0f );
            }
        }
        else if( obj == scriptSoulGacha.gameObject )
        {
            // Check order matters: a pending grade-up on a non-awakened character is reported
            // first, then max grade, then awakening; only when none apply is the soul gacha popup
            // opened.
            if( selectedCharacter.IsGradeUpPossible == true &&
                selectedCharacter.IsWakeGrade == false )
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "PanelPopupSoulGacha_ShotNoti_UpGrade" ), 2.0f );
            }
            else if( selectedCharacter.IsMaxGrade == true )
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "PanelPopupSoulGacha_ShotNoti_MaxGrade" ), 2.0f );
            }
            else if( selectedCharacter.IsWakeUpPossible == true )
            {
                // Awakening goes through the grade-up lock: locked shows the unlock level, a
                // possible grade-up opens the awakening popup, and otherwise no souls are
                // available.
                if( scriptGradeUp.IsActivated == false )
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "UserLevelLock", scriptGradeUp.UnlockLevel ), 2.0f );
                }
                else if( selectedCharacter.IsGradeUpPossible == true )
                {
                    PanelPopupWakeGrade popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupWakeGrade>( "PanelPopupWakeGrade" );
                    popup.SetData( selectedCharacter );
                    UIPopupPanelManager.PlayPopup( popup );
                }
                else
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "MessageBox_ShortNotify_NoSoul" ), 2.0f );
                }
            }
            else
            {
                PanelPopupSoulGacha popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSoulGacha>( "PanelPopupSoulGacha" );
                popup.SetAccountCharacter( selectedCharacter );
                UIPopupPanelManager.PlayPopup( popup );
            }
        }
        else if( obj == scriptGradeUp.BtnObj )
        {
            // Normal grade-up: lock notice first, then the grade-up popup if possible, otherwise
            // the no-soul notice.
            if( scriptGradeUp.IsActivated == false )
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "UserLevelLock", scriptGradeUp.UnlockLevel ), 2.0f );
            }
            else if( selectedCharacter.IsGradeUpPossible == true )
            {
                PanelPopupGradeUp popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGradeUp>( "PanelPopupGradeUp" );
                popup.SetData( selectedCharacter );

                UIPopupPanelManager.PlayPopup( popup );
            }
            else
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify( Localization.Get( "MessageBox_ShortNotify_NoSoul" ), 2.0f );
            }
        }
        else if( obj == btnSellSoul )
        {
            // With zero souls there is nothing to sell, so the click is ignored without any
            // notice.
            if( selectedCharacter.SoulCount == 0 )
            {
                return;
            }

			PanelPopupPieceSell popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupPieceSell>( "PanelPopupPieceSell" );
			popup.SetData( selectedCharacter );
			UIPopupPanelManager.PlayPopup( popup );
        }
        else if( obj == btnJoinTeam )
        {
            // Join and change position open the same popup; join sets eventEquip and change sets
            // eventSwap, and both pass the current teamIndex.
            PanelPopupTeamJoinPosition popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeamJoinPosition>( "PanelPopupTeamJoinPosition" );
            popup.SetCharacterSrl = selectedCharacter.CharacterSrl;
            popup.eventEquip = OnEventEquip;
            popup.SetTeamIndex = teamIndex;
            UIPopupPanelManager.PlayPopup( popup );
        }
        else if( obj == btnChangePos )
        {
            PanelPopupTeamJoinPosition popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeamJoinPosition>( "PanelPopupTeamJoinPosition" );
            popup.SetCharacterSrl = selectedCharacter.CharacterSrl;
            popup.eventSwap = OnEventSwap;
            popup.SetTeamIndex = teamIndex;
            UIPopupPanelManager.PlayPopup( popup );
        }
        else {

            for( int i = 0 ; i < ( int ) CommonDefine.max_equip_slot ; i++ )
            {
                if( obj == slots[i].gameObject )
                {
                    // Stores the clicked slot's item type as the inventory sort type, with the
                    // other two values reset to 0.
                    PanelPopupCharSub.SaveInvenSortType( i + 1, 0, 0 );

                    AccountGameCharacterItem item = selectedCharacter.GetAccountGameCharacterItem( ( CommonDefine.ItemType ) ( i + 1 ) );
                    
                    // Stays null when the character has nothing in this slot, which
                    // OnEquipSlotSelected treats as an empty slot and routes to the inventory.
                    RCommon.ItemInfo data = null;
                    if( item != null )
                    {
                        Singleton<AccountItemManager>.Instance.TryGetItemInfo( item.ItemSrl, out data ); // item의 정보를 가진 데이터(ItemInfo) 가져오기
                    }

                    // The selected item is stored before the event fires, so listeners can read it
                    // while handling the event.
                    PanelPopupCharSub.SetSelectEquipSlot( data );
                    Utility.SafeInvoke( PanelPopupCharacter.eventEquipSlotSelected, ( CommonDefine.ItemType ) ( i + 1 ), data );
                    MonoSingleton<AudioManager>.Instance.PlayAudioClip( audioClick );

                    // Slots are distinct objects, so the search stops at the first match.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Shows the alarm only if random level-up is unlocked, the character can level up, and the
    /// account can afford the cost for its current level.
    /// </summary>
    void CheckRandomLevelUpAlram()
    {
        bool active = false;

        if( scriptRandomLvup.IsActivated == true && selectedCharacter.IsLevelUpPossible == true )
        {
            CommonDefine.MoneyType moneyType;
            int moneyCount;
            // The currency type and amount depend on the character's level, for example the cost
            // row for level 10 when the character is level 10.
            MonoSingleton<XtsDataManager>.Instance.GetRandomLevelUpMoney( selectedCharacter.Level, out moneyType, out moneyCount );

            if( Singleton<AccountManager>.Instance.IsBuyPossible( moneyType, moneyCount ) == true )
            {
                active = true;
            }
        }

        objRandomLevelUpAlram.SetActive( active );
   }

    void OnEventEquip( long srl )
    {
        // Forwards the character serial chosen in the join-team popup to the shared eventEquip
        // listeners.
        Utility.SafeInvoke( PanelPopupCharSub.eventEquip, srl );
    }

    void OnEventSwap( byte team_index )
    {
        // The byte team index is widened to long to fit the long-typed eventSwap delegate.
        Utility.SafeInvoke<long>( PanelPopupCharSub.eventSwap, team_index );
    }

    #endregion
    #region NetworkEventHandling
    void OnEventBuySkillPoint( )
    {
        // Only sends the request; the skill slot refreshes when OnResBuySkillPoint receives a
        // successful response.
        MonoSingleton<RWebSocketClientManager>.Instance.Request_BuySkillPoint();
    }

    void OnEventUpgradeSkill()
    {
        AccountGameCharacterSkill skill = selectedCharacter.GetAccountGameCharacterSkill();

        int cost;
        // The cost is looked up for the next skill grade, so a skill at grade 3 is priced by the
        // grade 4 entry and paid in gold.
        MonoSingleton<XtsDataManager>.Instance.TryGetSkillLevelupCost(skill.SkillGrade + 1, out cost);
            
        if (Singleton<AccountManager>.Instance.IsBuyPossible(CommonDefine.MoneyType.Gold, cost) == false)
        {
            // Not enough gold opens a move/cancel box, where move goes to OnEventGoShop and cancel
            // does nothing.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
                Localization.Get("MessageBox_Head_Enchant_NoMoney"),
                Localization.Get("MessageBox_Text_Enchant_NoMoney"),
				PanelPopupMsgBox.BtnType.MoveCancel, OnEventGoShop, null);
        }
        else
        {
            MonoSingleton<RWebSocketClientManager>.Instance.Request_CharacterSkillUpgrade(selectedCharacter.CharacterSrl);
        }
    }

    void OnEventGoShop()
    {
        PanelPopupStore store = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        // Opens the store directly on the game-money tab, where gold can be bought.
        store.SetStoreType = CommonDefine.StoreMenuType.GameMoney;
        UIPopupPanelManager.PlayPopup(store);
    }

    void OnResCharacterSkillUpgrade( CharacterSkillUpgradeNotify notify )
    {
        // Failed responses are ignored, and nothing is redrawn.
        if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
        {
            // Plays the upgrade effect before refreshing, then re-reads the star label from the
            // character after the upgrade.
            scriptSkillSlot.SetSkillUpgradeEff(true);
            scriptSkillSlot.RefreshData();

            labelStar.text = Localization.Get( "Number", selectedCharacter.StarPoint );
            MonoSingleton<AudioManager>.Instance.PlayAudioClip( skillUpAudioClip );
        }
    }

    void OnResBuySkillPoint( BuySkillPointNotify notify )
    {
        if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
        {
            scriptSkillSlot.RefreshData();
        }
    }

    void OnResItemEquip( ItemEquipNotify notify )
    {
        if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
        {
            // Equip, unequip and enchant results all trigger a full redraw, since the stats, slots
            // and alarm can change.
            OnUpdateData( selectedCharacter );
        }
    }

    void OnResItemUnEquip( ItemUnEquipNotify notify )
    {
        if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
        {
            OnUpdateData( selectedCharacter );
        }
    }
    
    void OnResItemEnchant( ItemEnchantNotify notify )
    {
        if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
        {
            OnUpdateData( selectedCharacter );
        }
    }
    #endregion
}
