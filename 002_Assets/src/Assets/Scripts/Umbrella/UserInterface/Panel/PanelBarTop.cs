/*
 * Drives a top status bar: player name and photo, level and experience, gold, cash, honor, stamina
 * with regeneration timers, a gacha count, a free-gacha marker, and VIP and level-reward notices.
 * Awake routes every assigned button to one click dispatcher, which opens the store at a matching
 * tab or opens the VIP or level-reward popup. OnEnable and OnDisable add and remove refresh
 * handlers on AccountManager events and on the Timer tick. Play redraws everything from current
 * account state, and the events and ticks keep the bar current after that. Most widget fields are
 * optional, and a null field just skips its part.
 */
using UnityEngine;

public class PanelBarTop : MonoBehaviour {
	public UILabel labelName = null;
	public UILabel labelLevel = null;
	public UISprite spriteExp = null;
	public UILabel lableExp = null;
	public UILabel labelGold = null;
	public UILabel labelCash = null;
	public UILabel labelHonor = null;
	public UILabel labelStamina = null;
	public UILabel labelStaminaTime = null;
	public UILabel labelRankingStamina = null;
	public UILabel labelRankingStaminaTime = null;
	public UILabel labelShowCaseStamina = null;
	public UISprite spriteVip = null;
    public UILabel labelVipNotice = null;
    public GameObject objVipNotice = null;
    public UILabel labelLvRewardNotice = null;
    public GameObject objRewardNotice = null;
	public UILabel labelGachaCount = null;
	public GameObject objFreeGacha = null;
	public UITexture texPhoto = null;
	public UISprite	sprLeagueBuff	= null;

	public GameObject btnHonor = null;
	public GameObject btnGold = null;
	public GameObject btnCash = null;
	public GameObject btnStamina = null;
	public GameObject btnSingleRankingStamina = null;
	public GameObject btnGacha = null;
	public GameObject btnVip = null;
    public GameObject btnLevelReward = null;

	/// <summary>
	/// Buttons are wired once here and not in OnEnable. All of them share OnClickFunction, which
	/// tells them apart by reference.
	/// </summary>
	void Awake()
	{
		if (btnHonor != null)
		{
			UIEventListener.Get(btnHonor).onClick = OnClickFunction;
		}
		
		if (btnGold != null)
		{
			UIEventListener.Get(btnGold).onClick = OnClickFunction;
		}
		
		if (btnCash != null)
		{
			UIEventListener.Get(btnCash).onClick = OnClickFunction;
		}
		
		if (btnStamina != null)
		{
			UIEventListener.Get(btnStamina).onClick = OnClickFunction;
		}
		
		if (btnSingleRankingStamina != null)
		{
			UIEventListener.Get(btnSingleRankingStamina).onClick = OnClickFunction;
		}
		
		if (btnGacha != null)
		{
			UIEventListener.Get(btnGacha).onClick = OnClickFunction;
		}
		
		if (btnVip != null)
		{
			UIEventListener.Get(btnVip).onClick = OnClickFunction;
		}

        if (btnLevelReward != null)
        {
            UIEventListener.Get(btnLevelReward).onClick = OnClickFunction;
        }
	}
	
	/// <summary>
	/// Each subscription is guarded by the same field check as its removal in OnDisable, so a
	/// handler added here is taken off again when the panel is disabled.
	/// </summary>
	void OnEnable()
	{
		if (labelLevel != null)
		{
			Singleton<AccountManager>.Instance.eventChangeLevel += RefreshLevel;
		}
		
		if (labelCash != null)
		{
			Singleton<AccountManager>.Instance.eventChangeCash += RefreshCash;
		}
		
		if (labelGold != null)
		{
			Singleton<AccountManager>.Instance.eventChangeGold += RefreshGold;
		}
		
		if (labelHonor != null)
		{
			Singleton<AccountManager>.Instance.eventChangeHonor += RefreshHonor;
		}
		
		if (spriteVip != null)
		{
			Singleton<AccountManager>.Instance.eventVipUp += RefreshVip;
		}

        if (btnLevelReward != null)
        {
            Singleton<AccountManager>.Instance.eventLevelReward += RefreshLvReward;
        }

		// The gacha count listens to both cash and gold changes, because RefreshGacha shows
		// whichever of the special and normal price counts is larger.
		if (labelGachaCount != null)
		{
			Singleton<AccountManager>.Instance.eventChangeCash += RefreshGacha;
			Singleton<AccountManager>.Instance.eventChangeGold += RefreshGacha;
		}
		
		// The tick is subscribed with no field check, since OnUpdateTime null-checks each label
		// and also refreshes the free-gacha marker.
		Timer.eventUpdateTime += OnUpdateTime;
	}
	
	void OnDisable()
	{
		if (labelLevel != null)
		{
			Singleton<AccountManager>.Instance.eventChangeLevel -= RefreshLevel;
		}
		
		if (labelCash != null)
		{
			Singleton<AccountManager>.Instance.eventChangeCash -= RefreshCash;
		}
		
		if (labelGold != null)
		{
			Singleton<AccountManager>.Instance.eventChangeGold -= RefreshGold;
		}
		
		if (labelHonor != null)
		{
			Singleton<AccountManager>.Instance.eventChangeHonor -= RefreshHonor;
		}
		
		if (spriteVip != null)
		{
			Singleton<AccountManager>.Instance.eventVipUp -= RefreshVip;
		}

        if (btnLevelReward != null)
        {
            Singleton<AccountManager>.Instance.eventLevelReward -= RefreshLvReward;
        }

		if (labelGachaCount != null)
		{
			Singleton<AccountManager>.Instance.eventChangeCash -= RefreshGacha;
			Singleton<AccountManager>.Instance.eventChangeGold -= RefreshGacha;
		}
		
		Timer.eventUpdateTime -= OnUpdateTime;
	}
	
	/// <summary>
	/// Play is the full redraw; the events only report later changes, and nothing in this class
	/// calls Play itself.
	/// </summary>
	public void Play()
	{
		if (labelName != null)
		{
			labelName.text = Singleton<AccountManager>.Instance.NickName;
		}

		if (texPhoto != null)
		{
			ExchangeTexture();
		}

		if (sprLeagueBuff != null)
		{
			// LeagueBuffTypeIndex is used directly as a position in LEAGUE_ICON_NAMES.
			sprLeagueBuff.spriteName = CommonDefine.LEAGUE_ICON_NAMES[Singleton<AccountRankingManager>.Instance.LeagueBuffTypeIndex];
		}
		
		if (labelLevel != null)
		{
			RefreshLevel();
		}
		
		RefreshCash();
		RefreshGold();
		RefreshHonor();
		OnUpdateTime();
		RefreshGacha();
	
		RefreshVip();
        RefreshLvReward();

		// The show-case label is only written in ShowCaseMode and shows the current play count.
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.ShowCaseMode)
		{
			if (labelShowCaseStamina != null)
			{
				labelShowCaseStamina.text = Localization.Get("Number", Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount);
			}		
		}
	}

	/// <summary>
	/// The default thumbnail is set first so the slot is never blank. The profile photo is then
	/// requested with SetPhoto as the callback, but only when a main player exists.
	/// </summary>
	private void ExchangeTexture()
	{
		//기본 이미지 부터 로드 한다.
		texPhoto.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
		
		//콜백 처리가 된 친구 이미지를 요청한다.
		if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetImageUrl, SetPhoto);
		}
	}
		
		private void SetPhoto(Texture2D texture)
		{
			// A null texture is ignored, so the default thumbnail stays in place.
			if(texture != null)
			{
				texPhoto.mainTexture = texture;
			}
		}

	private void RefreshLevel()
	{
		if (labelLevel != null)
		{
			labelLevel.text = Localization.Get("NumberLevel", Singleton<AccountManager>.Instance.Level);
			
			// Exp01 feeds both the bar fill and the label. For example, 0.375 fills the sprite to
			// 0.375 and passes 37.5 to the NumberPercent00 format.
			float exp = Singleton<AccountManager>.Instance.Exp01;
			spriteExp.fillAmount = exp;
			
			if (lableExp != null)
			{
				lableExp.text = Localization.Get("NumberPercent00", exp * 100.0f);
			}

		}
	}

    private void RefreshLvReward()
    {
        // The notice shows only when Level is above levelRewardMinLv and LevelRewardStep is below
        // Level. With a minimum of 10 and level 12, step 11 shows it and step 12 hides it. This
        // matches the gate in OpenLvReward.
        if (labelLvRewardNotice != null)
        {
            if (Singleton<AccountManager>.Instance.Level > CommonDefine.levelRewardMinLv)
            {
                if (Singleton<AccountManager>.Instance.LevelRewardStep < Singleton<AccountManager>.Instance.Level)
                {
                    objRewardNotice.SetActive(true);
                }
                else
                {
                    objRewardNotice.SetActive(false);
                }
            }
            else
            {
                objRewardNotice.SetActive(false);
            }

            // The notice text is set on every call, whatever the visibility.
            labelLvRewardNotice.text = Localization.Get("PanelPopupTopLvUpRewardNotie");
        }
    }
	
	private void RefreshCash()
	{
		if (labelCash != null)
		{
			labelCash.text = Localization.Get("Number", Singleton<AccountManager>.Instance.Cash);
		}
	}
	
	private void RefreshGold()
	{
		if (labelGold != null)
		{
			labelGold.text = Localization.Get("Number", Singleton<AccountManager>.Instance.Gold);
		}
	}
	
	private void RefreshHonor()
	{
		if (labelHonor != null)
		{
			labelHonor.text = Localization.Get("Number", Singleton<AccountManager>.Instance.Honor);
		}
	}

	private void RefreshGacha()
	{
		if (labelGachaCount != null)
		{
			int gemCount	= Singleton<AccountManager>.Instance.GetGachaSpecialPriceCount;
			int goldCount	= Singleton<AccountManager>.Instance.GetGachaNormalPriceCount;

			// The larger count wins, and anything over 99 is clamped and shown with the
			// NumberMaxCount format. For example, counts 3 and 120 show 99. A count of zero or
			// below shows 0.
			int showCount = gemCount > goldCount ? gemCount : goldCount;
			
			if (showCount > 0)
			{
				if (showCount > 99)
				{
					showCount = 99;

					if (labelGachaCount != null)
					{
						labelGachaCount.text = Localization.Get("NumberMaxCount", showCount);
					}
				}
				else	if (labelGachaCount != null)
				{
					labelGachaCount.text = Localization.Get("Number", showCount);
				}
			}
			else	if (labelGachaCount != null)
			{
				labelGachaCount.text = Localization.Get("Number", 0);
			}

		}
	}

//--------------------[가챠 카운트 텍스트 관련 함수]-------------------------------------
	private void RefreshFreeGachaCheck()
	{
		// Tickets in hand turn the marker on at once. Only when both ticket counts are zero are
		// the timer-based free draws checked.
		int gemCount	= Singleton<AccountManager>.Instance.GachaSpecialTicketCurrentCount;
		int goldCount	= Singleton<AccountManager>.Instance.GachaTicketCurrentCount;
		
		if (gemCount > 0 || goldCount > 0)
		{
			if (objFreeGacha != null)
			{
				objFreeGacha.SetActive(true);
			}
		}
		else
		{
			//무료 스페셜
			int gemMaxCount = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN).currentCount;
			bool gemBoolCount = false;
			//무료 일반 
			int goldMaxCount = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN).currentCount;
			bool goldBoolCount = false;

			// IsTimeRemain is only asked when that timer's count is positive. Both flags start
			// false, so zero counts on both timers hide the marker.
			if (gemMaxCount > 0)
				//카운트가 0이 아니면.
			{
				gemBoolCount = MonoSingleton<Timer>.Instance.IsTimeRemain(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN);
				//무료 가챠 남아있음. true / 없음 false
			}
			if (goldMaxCount > 0)
				//카운트가 0이 아니면.
			{
				goldBoolCount = MonoSingleton<Timer>.Instance.IsTimeRemain(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN);
			}
			if (gemBoolCount || goldBoolCount)
				//남아 있으면
			{
				if (objFreeGacha != null)
				{
					objFreeGacha.SetActive(true);
				}
			}
			else
				//둘다 없음.
			{
				if (objFreeGacha != null)
				{
					objFreeGacha.SetActive(false);
				}
			}
		}
	}

//--------------------[배럭 vip 관련 함수]------------------------------------------------
	private void RefreshVip()
	{
		// Up to grade 14, the threshold is the VipPoint of the next grade. For example, at grade 3
		// it is the grade-4 entry, and the notice reads grade 4.
		int	userPoint		= Singleton<AccountManager>.Instance.GetVipPoint;
		int vipGrade		= Singleton<AccountManager>.Instance.GetVipGrade;
		// At grade 15 the current grade's entry is looked up, and the vipGrade < maxVipGrade test
		// keeps the upgrade notice hidden.
		int maxVipGrade		= 15;

		BaseCommon.BaseVip vipManagerData	= null;

		if(vipGrade != maxVipGrade)
		{
			vipManagerData	= MonoSingleton<XtsDataManager>.Instance.GetVipID(vipGrade + 1);
		}
		else
		{
			vipManagerData	= MonoSingleton<XtsDataManager>.Instance.GetVipID(vipGrade);
		}

		//VIP 업그레이드				
		if ((userPoint >= vipManagerData.VipPoint) && (vipGrade < maxVipGrade))
		{
			if (labelVipNotice != null)
			{
				labelVipNotice.text = Localization.Get("PanelPopupTopVipNotie", vipGrade + 1);
			}
			
			if (objVipNotice != null)
			{
				objVipNotice.gameObject.SetActive(true);
			}
		}
		else
		{
			if (objVipNotice != null)
			{
				objVipNotice.gameObject.SetActive(false);
			}
		}

		//VIP 아이콘 셋팅
		if (spriteVip != null)
		{
			// The grade is used directly as a position in VIP_GRADE_TYPE.
			spriteVip.spriteName = CommonDefine.VIP_GRADE_TYPE[Singleton<AccountManager>.Instance.GetVipGrade];
		}
	}
	
	private void OnUpdateTime()
	{
		// Both stamina records are fetched before any label is touched.
		Timer.STAMINA_DATA campaignStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA);
		Timer.STAMINA_DATA rankingStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.RANKING_STA);

		// If either record is missing, the whole tick is skipped, including the free-gacha check
		// at the end.
		if (campaignStamina == null)
			return;

		if (rankingStamina == null)
			return;
		
		if (labelStamina != null)
		{
			labelStamina.text = campaignStamina.currentCount.ToString();
		}
		
		if (labelStaminaTime != null)
		{
			// The countdown is visible only while stamina is below its maximum, for example 40 of
			// 50. At 50 of 50 it hides, though its text is still updated.
			labelStaminaTime.gameObject.SetActive(campaignStamina.currentCount < campaignStamina.maxCount);
			labelStaminaTime.text = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.CAMPAIGN_STA);
		}
		
		
		if (labelRankingStamina != null)
		{
			labelRankingStamina.text = rankingStamina.currentCount.ToString();
		}
		
		if (labelRankingStaminaTime != null)
		{
			labelRankingStaminaTime.gameObject.SetActive(rankingStamina.currentCount < rankingStamina.maxCount);
			labelRankingStaminaTime.text = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.RANKING_STA);
		}

		RefreshFreeGachaCheck();
	}

	/// <summary>
	/// The store type is set on the panel before OutNow and PlayPopup, so the popup opens on the
	/// requested tab.
	/// </summary>
	private void OpenShop(CommonDefine.StoreMenuType storeType)
	{
		PanelPopupStore popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		popup.SetStoreType = storeType;
		
		popup.OutNow();		
		UIPopupPanelManager.PlayPopup(popup, true);
	}

	private void OpenVip()
	{
		PanelPopupVIPInfo popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupVIPInfo>("PanelPopupVIPInfo");
		UIPopupPanelManager.PlayPopup(popup, true);
	}

    /// <summary>
    /// Clicks are only acted on under the same level and step test that shows the notice; otherwise
    /// the click does nothing.
    /// </summary>
    private void OpenLvReward()
    { 
        if (Singleton<AccountManager>.Instance.Level > CommonDefine.levelRewardMinLv)
        {
            if (Singleton<AccountManager>.Instance.LevelRewardStep < Singleton<AccountManager>.Instance.Level)
            {
                PanelPopupLevelUpReward popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupLevelUpReward>("PanelPopupLevelUpReward");
                popup.SetData();

                UIPopupPanelManager.PlayPopup(popup, true);
            }
        }
    }

	/// <summary>
	/// The first field that matches by reference wins. An unassigned field is null and never equals
	/// the clicked object.
	/// </summary>
	private void OnClickFunction(GameObject go)
	{
		if (go == btnHonor)
		{
			OpenShop(CommonDefine.StoreMenuType.Honor);
		}
		else if (go == btnGold)
		{
			OpenShop(CommonDefine.StoreMenuType.GameMoney);
		}
		else if (go == btnCash)
		{
			OpenShop(CommonDefine.StoreMenuType.Cash);
		}
		else if (go == btnStamina)
		{
			OpenShop(CommonDefine.StoreMenuType.CampaignStamina);
		}
		else if (go == btnSingleRankingStamina)
		{
			OpenShop(CommonDefine.StoreMenuType.Ticket);
		}
		else if (go == btnGacha)
		{
			OpenShop(CommonDefine.StoreMenuType.Gacha);
		}
		else if (go == btnVip)
		{
			OpenVip();
		}
        else if (go == btnLevelReward)
        {
            OpenLvReward();
        }

	}
}
