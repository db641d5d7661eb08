using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 캐릭터 정보를 조각의 정보를 출력해주는 팝업창입니다.
/// </summary>
public class PanelPopupPieceInfo : UIPopupPanel
{

    #region - Enum -

    /// <summary>
    /// 버튼 종류 타입
    /// </summary>
    private enum TabType
    {
        Gain = 0,
        Stat
    }

    #endregion - Enum -

    #region - Variables & Properties -

    public UILabel labelSoulCharacterName;

    public UIScrollView scrollViewStageList;

    public UIGrid gridStageList;

    public PanelPopupEquipCraftPanelListCraftSlot slotStagelist;

    /// <summary>
    /// 탭전환으로 이동할레일 0 = 별조각, 1 = 캐릭터정보
    /// </summary>
    public GameObject[] objRute;

    /// <summary>
    /// 캐릭터 소울갯수, 조각정보랑도 공유된다
    /// any soul number defalut set text.
    /// </summary>
    public UILabel labelGetSoulTxtData;

    /// <summary>
    /// 탭전환 조각정보/캐릭터 정보 탭영역.
    /// </summary>
    public GameObject objTapSoul;

    /// <summary>
    /// 탭전환 캐릭터 정보 탭 영역
    /// </summary>
    public GameObject objTapStat;

    /// <summary>
    /// 캐릭터 조각 획득하기 버튼 영역
    /// </summary>
    public GameObject ObjSoulGet;

    /// <summary>
    /// 팝업창 닫기 버튼
    /// </summary>
    public GameObject btnClose;

    /// <summary>
    /// 뽑기창 이동 버튼
    /// </summary>
    public GameObject btnCharaacterShop;

    /// <summary>
    /// 명예의전당 뽑기창 이동 버튼
    /// </summary>
    public GameObject btnHonorCharaacterShop;

    /// <summary>
    /// 캐릭터상점 이동 버튼
    /// </summary>
    public GameObject btnShopMoney;

    /// <summary>
    /// 캐릭터 정보 보기 탭 버튼
    /// </summary>
    public GameObject btnCharacterInfo;

    /// <summary>
    /// 조각 정보 보기 탭 버튼
    /// </summary>
    public GameObject btnCharacterSoul;

    /// <summary>
    /// 조각만 있으면 획득할 수 있는 상태일때 획득하기 버튼 
    /// </summary>
    public GameObject btnGet;
    
    /// <summary>
    /// 보유 게임머니
    /// </summary>
    public UILabel labelGold;

    /// <summary>
    /// 팝업UI 중앙 캐릭터 Image 스크립트- Actital
    /// </summary>
    public UIObjectImageFromAsset scriptImage;

    /// <summary>
    /// 현재 캐릭터의 소울 스크립트 - Actital
    /// </summary>
    public UIObjectCharacterSoul scriptSoul;

    /// <summary>
    /// 캐릭터 스테이터스 정보 - 기본,최대
    /// </summary>
    public UIObjectSimpleCharStat scriptStat;

    /// <summary>
    /// 캐릭터 정보 - Actital
    /// </summary>
    public UIObjectCharacter scriptsCharacter;

    /// <summary>
    /// 뽑기권 갯수 표시-Actital
    /// </summary>
    public UIObjectMoney uiobjMoney;

    /// <summary>
    /// 스킬 정보 스크립트
    /// </summary>
    [SerializeField]
    UIObjectSkillInfo scriptSkillInfo;

    /// <summary>
    /// Shop 이동 Rute Obj
    /// </summary>
    [SerializeField]
    private GameObject objRouteShop;

    /// <summary>
    /// 스토리 이동을 위한 이벤트
    /// </summary>
    [HideInInspector]
    public System.Action<int> eventStageSoul;

    /// <summary>
    /// Set by SetData and read by ChangeTabData, so SetData must run before a tab is chosen. Clear
    /// resets it to false.
    /// </summary>
    bool m_isGainable = false;

    AccountGameCharacter m_accountCharacter = null;

    int m_CharId;

    List<PanelPopupEquipCraftPanelListCraftSlot> m_vItemStageList = new List<PanelPopupEquipCraftPanelListCraftSlot>();

    /// <summary>
    /// Write-only. It must be set before the popup opens. While it is null, SetData leaves every
    /// field untouched and the Gain tab shows no route.
    /// </summary>
    public AccountGameCharacter SetAccountGameCharacter
    {
        set
        {
            this.m_accountCharacter = value;
        }
    }
    #endregion - Variables & Properties -

    #region - Unity Event -

    /// <summary>
    /// Unity Awake Event
    /// </summary>
    void Awake()
    {
        // These buttons are required. Only the honor shop button may be left unassigned, so it
        // alone is null-checked.
        UIEventListener.Get(this.btnClose).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnCharaacterShop).onClick = this.OnClickFunction;

        if(this.btnHonorCharaacterShop != null)
            UIEventListener.Get(this.btnHonorCharaacterShop).onClick = this.OnClickFunction;
        
        UIEventListener.Get(this.btnShopMoney).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnCharacterInfo).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnCharacterSoul).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnGet).onClick = this.OnClickFunction;
    }

    void OnEnable()
    {
        // Subscribe and unsubscribe use the same labelGold condition, so each enable/disable pair
        // leaves no extra handler on eventChangeGold.
        if (this.labelGold != null)
            Singleton<AccountManager>.Instance.eventChangeGold += this.RefreshGold;
    }

    void OnDisable()
    {
        if (this.labelGold != null)
            Singleton<AccountManager>.Instance.eventChangeGold -= this.RefreshGold;
    }

    #endregion - Unity Event -

    #region - PopupPanel -

    /// <summary>
    /// Override function(UIPopupPanel) - OnFocus!
    /// 씬 변경시에도 초기화가 필요하여 OnFocus 추가
    /// </summary>
    protected override void OnFocus()
    {
        // Clear destroys the old stage slots first, because SetItemStageList only appends to
        // m_vItemStageList.
        Clear();
        SetData();
    }

    /// <summary>
    /// Override function(UIPopupPanel) - In!
    /// </summary>
    /// <param name="isFirstCall"></param>
    protected override void OnIn(bool isFirstCall)
    {
        // SetData comes before ChangeTabData because the Gain tab reads m_isGainable, which
        // SetData computes. RefreshGold fills the label at once instead of waiting for the next
        // gold change.
        SetData();
        ChangeTabData(TabType.Gain);
        RefreshGold();
    }

    /// <summary>
    /// Override function(UIPopupPanel) - Out!
    /// </summary>
    protected override void OnOut()
    {
        // Releases the loaded character image and soul display when the popup leaves.
        this.scriptImage.Clear();
        this.scriptSoul.Clear();
    }
    #endregion - PopupPanel -

    #region - Public Method -

    /// <summary>
    /// 탭버튼 클릭시 각 탭영역 출력
    /// </summary>
    /// <param name="type">탭 버튼 종류</param>
    void ChangeTabData(TabType type)
    {
        // 이동 Rute삭제
        for (int i = 0, count = this.objRute.Length; i < count; i++)
        {
            // Every route object is hidden first, so at most one route is visible after a tab
            // change.
            this.objRute[i].SetActive(false);
        }

        switch (type)
        {
            // 조각보유탭
            case TabType.Gain:
                this.objTapSoul.SetActive(true);
                this.objTapStat.SetActive(false);

                // A gainable character shows the get button. Otherwise the route at index
                // WhereGetFlag is shown instead.
                if (this.m_isGainable == true)
                {
                    ObjSoulGet.SetActive(true);
                }
                else
                {
                    ObjSoulGet.SetActive(false);
                    // WhereGetFlag is used directly as an index, so it must lie within objRute's
                    // length.
                    if (this.m_accountCharacter != null)
                        this.objRute[this.m_accountCharacter.BaseCharacterData.WhereGetFlag].SetActive(true);
                }
                break;

            // 캐릭터 정보탭
            case TabType.Stat:
                this.objTapSoul.SetActive(false);
                this.objTapStat.SetActive(true);
                ObjSoulGet.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// 캐릭터의 정보를 팝업 UI에 셋한다.
    /// </summary>
    void SetData()
    {
        BaseCommon.BaseCharacter baseData = null;

        if (this.m_accountCharacter != null)
        {
            baseData = this.m_accountCharacter.BaseCharacterData;
            m_CharId = m_accountCharacter.CharacterId;                  //선택된 캐릭터 아이디 가져오기

            // 캐릭터 스테이지 Display
            SetItemStageList();

            // 캐릭터 이름
            this.labelSoulCharacterName.text = this.m_accountCharacter.CharacterName;

            // 캐릭터 정보 Actiral
            this.scriptImage.LoadImage(baseData.Asset);

            // 소울 정보 Actiral
            this.scriptSoul.SetData(this.m_accountCharacter);

            // 캐릭터 능력치 정보 Actiral
            this.scriptStat.SetData(this.m_accountCharacter);

            // 기본 능력치 표시
            this.scriptsCharacter.SetData(this.m_accountCharacter);

            this.scriptSkillInfo.SetData((m_accountCharacter.GetAccountGameCharacterSkill()));

            // Soul count needed at the current grade. Example: if it returns 30, a character
            // holding 30 or more souls qualifies.
            int nGradeUpSoulNum = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(this.m_accountCharacter.BaseCharacterData.SoulNumKey, this.m_accountCharacter.GradeLevel);

            // Gainable only when enough souls are held and the character is not yet active. The
            // cost label and get text are updated only on this branch.
            if (this.m_accountCharacter.SoulCount >= nGradeUpSoulNum && !this.m_accountCharacter.IsActive)
            {
                int nRequireValue = 0;
                CommonDefine.MoneyType nMoneyType;
                MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeMoney(this.m_accountCharacter.BaseCharacterData.SoulNumKey, this.m_accountCharacter.GradeLevel, out nMoneyType, out nRequireValue);

                this.uiobjMoney.SetData(nMoneyType, nRequireValue);

                this.m_isGainable = true;
                this.labelGetSoulTxtData.text = Localization.Get("PanelPopupPieceInfo_SoulGet", this.m_accountCharacter.CharacterName, nGradeUpSoulNum);
            }
            else
            {
                this.m_isGainable = false;
            }
        }
    }

    #region - Stage List -

    /// <summary>
    /// 캐릭터 스테이지 표시
    /// </summary>
    void SetItemStageList()
    {
        List<BaseCommon.BaseStage> vBaseData;
        // When no stage reward info exists, no slots are created, but the grid still repositions.
        if (XtsDataManager.Instance.TryGetStageRewardInfo(m_CharId, out vBaseData))
        {
            // Slot Display...
            for (int i = 0; i < vBaseData.Count; i++)
            {
                PanelPopupEquipCraftPanelListCraftSlot itemList = CreateStageList();
                itemList.SetData(vBaseData[i]);
                itemList.eventStageID = EventStageSelect;
                this.m_vItemStageList.Add(itemList);
            }
        }

        // Reset
        this.gridStageList.repositionNow = true;
    }

    /// <summary>
    /// 캐릭터 스테이지 슬롯 Display
    /// </summary>
    /// <returns></returns>
    PanelPopupEquipCraftPanelListCraftSlot CreateStageList()
    {
        // Clones the slot template under the grid. The clone is activated explicitly, so it shows
        // whatever the template's active state.
        GameObject obj = NGUITools.AddChild(this.gridStageList.gameObject, this.slotStagelist.gameObject);
        PanelPopupEquipCraftPanelListCraftSlot itemList = obj.GetComponent<PanelPopupEquipCraftPanelListCraftSlot>();
        obj.SetActive(true);
        return itemList;
    }
    
    /// <summary>
    /// Stage 슬롯, 각 해당 스테이지로 이동
    /// </summary>
    private void EventStageSelect(BaseCommon.BaseStage SelectItembaseStage)
    {
        // This popup closes first. The campaign panel is then given stage, act type, act and
        // search flag before the menu state changes.
        this.Out();

        var panelCampaign = MonoSingleton<PopupUI>.Instance.GetPanel<PanelCampaign>("PanelCampaign");
        panelCampaign.SetStage = SelectItembaseStage.ID;

        BaseCommon.BaseAct BAct;
        XtsDataManager.Instance.TryGetActInfo(SelectItembaseStage.ActKey, out BAct);

        // BAct comes from TryGetActInfo on the stage's ActKey, and its ActType is cast to the
        // campaign act type.
        panelCampaign.SetCampaignActType = (CommonDefine.CampaignActType)BAct.ActType;
        panelCampaign.SetAct = BAct.ActId;
        panelCampaign.SetIsStageSearch = true;
        MonoSingleton<Mainmenu>.Instance.ChangeState(Mainmenu.State.CampaignItemSearch);
    }

    #endregion - Stage List -

    #endregion - Public Method -

    #region - PopupPanel Event -

    /// <summary>
    /// Override function(UIPopupPanel) - OnStopPanel!
    /// </summary>
    protected override void OnStopPanel()
    {
        this.Clear();
    }

    #endregion - PopupPanel Event -

    #region - Private Method -

    /// <summary>
    /// 스테이지 리스트 삭제
    /// </summary>
    private void Clear()
    {
        // DestroyImmediate removes the slots in this frame. Destroy would defer removal to frame
        // end, and the grid would still lay out the old children beside new ones.
        for (int i = 0; i < this.m_vItemStageList.Count; i++)
            DestroyImmediate(this.m_vItemStageList[i].gameObject);

        this.m_vItemStageList.Clear();

        this.m_isGainable = false;
    }

    /// <summary>
    /// 캐릭터 선택 팝업
    /// </summary>
    /// <param name="characterSrl"></param>
    private void OnEventCharacterScout(long characterSrl)
    {
        PanelPopupScout popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScout>("PanelPopupScout");
        popup.SetCharacterSrl = characterSrl;
        // The scout popup calls back into Out, closing this popup after scouting.
        popup.eventScount = this.Out;
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    /// <summary>
    /// 게임 머니 출력
    /// </summary>
    private void RefreshGold()
    {
        if (this.labelGold != null)
            this.labelGold.text = Localization.Get("Number", Singleton<AccountManager>.Instance.Gold);
    }

    private void OpenShop(CommonDefine.StoreMenuType storeType)
    {
        PanelPopupStore popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        popup.SetStoreType = storeType;
        popup.OutNow();
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    #endregion - Private Method -

    #region - Event -

    /// <summary>
    /// 각종 버튼을 눌렀을 때 일어나는 이벤트
    /// </summary>
    /// <param name="go"></param>
    void OnClickFunction(GameObject go)
    {
        // The get branch reads m_accountCharacter.CharacterSrl, so it assumes a character was set.
        if (go == this.btnClose)
        {
            this.Out();
        }
        else if (go == this.btnCharaacterShop || go == this.btnHonorCharaacterShop)
        {
            OpenShop(CommonDefine.StoreMenuType.Gacha);   // 캐릭터
        }
        else if (go == this.btnShopMoney)
        {
            OpenShop(CommonDefine.StoreMenuType.GameMoney);     // 머니
        }
        else if (go == btnCharacterInfo)
        {
            ChangeTabData(TabType.Stat);
        }
        else if (go == btnCharacterSoul)
        {
            ChangeTabData(TabType.Gain);
        }
        else if (go == btnGet)
        {
            // 캐릭터 획득
            OnEventCharacterScout(this.m_accountCharacter.CharacterSrl);
        }
    }

    #endregion - Event -
}
