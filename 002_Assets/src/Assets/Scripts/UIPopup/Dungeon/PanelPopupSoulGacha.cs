/*
 * Runs one paid soul gacha for a single character. The caller sets the character with
 * SetAccountCharacter before showing the panel. OnIn registers the server-notify handler, fills
 * the labels and shows the gacha view with its cost. OK checks affordability and sends the
 * request. The reply arrives in OnCharacterSoulGacha, and on success Result swaps to a normal or
 * great result view. Cancel and both result buttons close the panel, while the cash button and an
 * unaffordable attempt lead to the cash store.
 */
using RCommon;
using UnityEngine;

public class PanelPopupSoulGacha : UIPopupPanel
{
    public UIObjectCharacterSoul scriptCharSoul;

    public UILabel labelCash;
    public GameObject btnCash;
    public GameObject btnOK;
    public UILabel labelBtnOk;
    public GameObject btnCancel;
    public UILabel labelBtnClos;

    public GameObject btnResultNormal;
    public UILabel labelBtResulNormal;

    public GameObject btnResultGreate;
    public UILabel labelBtResulGreate;

    public GameObject objGacha;
    public GameObject objSuccess;
    public GameObject objSuccessGreate;
    
    public UILabel labelGachaInfo;
    public UILabel labelNormalResult;
    public UILabel labelGreateResult;

    public UILabel labelMoney;
    public UILabel labelCashNum;
    public UISprite spriteMoney;

    public UILabel labelResultSoulNum;
    public UILabel labelResultGreateSoulNum;
    

    /// <summary>
    /// Set only through SetAccountCharacter. While it is null, SetData leaves the views as they
    /// were.
    /// </summary>
    AccountGameCharacter m_accountCharacter;

    void Awake()
    {
        UIEventListener.Get(btnOK).onClick = OnClickFunction;
        UIEventListener.Get(btnCancel).onClick = OnClickFunction;
        UIEventListener.Get(btnResultNormal).onClick = OnClickFunction;
        UIEventListener.Get(btnResultGreate).onClick = OnClickFunction;
        UIEventListener.Get(btnCash).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Gacha results reach this panel only through this callback; TryLevelUp itself changes no
        // view.
        ActionHandlerObject.AddEvent_CharacterSoulGacha(OnCharacterSoulGacha);

        localizationInit();
        SetData();
    }

    protected override void OnFocus()
    {
        // Refreshes the soul display when the panel regains focus, calling SetData with no
        // character argument.
        scriptCharSoul.SetData();
    }

    void localizationInit()
    {
        labelBtResulGreate.text = Localization.Get("PanelPopup_btnOK");
        labelBtResulNormal.text = Localization.Get("PanelPopup_btnOK");
        labelBtnClos.text = Localization.Get("MessageBox_Quit_CancelButtonName");
        labelBtnOk.text = Localization.Get("PanelPopupSoulGacha_btnOk");
        labelGachaInfo.text = Localization.Get("PanelPopupSoulGacha_GachaInfo");
        labelNormalResult.text = Localization.Get("PanelPopupSoulGacha_GachaResult");
        labelGreateResult.text = Localization.Get("PanelPopupSoulGacha_GachaResult");
        labelCash.text = Singleton<AccountManager>.Instance.Cash.ToString();
    }

    /// <summary>
    /// A count equal to the upper bound for the character's grade shows the great view, and any
    /// other count shows the normal view. For example, with an upper bound of 5, a result of 5 is
    /// great and 3 is normal. Both labels get the count so that whichever view shows is filled.
    /// </summary>
    void Result(int resultNum)
    {
        objGacha.SetActive(false);

        scriptCharSoul.SetData( m_accountCharacter );
        labelResultSoulNum.text = Localization.Get("NumberPlus", resultNum);
        labelResultGreateSoulNum.text = Localization.Get("NumberPlus", resultNum);

        // Cash is read again here so the header shows the value after the request.
        labelCash.text = Singleton<AccountManager>.Instance.Cash.ToString();

        int Upper;
        MonoSingleton<XtsDataManager>.Instance.GetRandomSoulUpGreateNum(m_accountCharacter.GradeLevel, out Upper);
        if (resultNum == Upper)
        {
            objSuccessGreate.SetActive(true);
            objSuccess.SetActive(false);
        }
        else
        {
            objSuccess.SetActive(true);
            objSuccessGreate.SetActive(false);
        }
    }

    void SetData()
    {
        if (m_accountCharacter == null)
        {
            return;
        }

        objGacha.SetActive(true);
        objSuccess.SetActive(false);
        objSuccessGreate.SetActive(false);
        scriptCharSoul.SetData(m_accountCharacter);

        CommonDefine.MoneyType _type; 
        int _cash;

        MonoSingleton<XtsDataManager>.Instance.GetRandomSoulUpMoney(m_accountCharacter.GradeLevel, out _type, out _cash);

        labelCashNum.text = _cash.ToString();
        // The money type's integer value indexes STORE_MONEY to pick the currency icon.
        spriteMoney.spriteName = CommonDefine.STORE_MONEY[(int)_type];
        labelMoney.text = Localization.Get("MoneyNum");
    }

    void OpenShop()
    {
        PanelPopupStore _store = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        _store.SetStoreType = CommonDefine.StoreMenuType.Cash;
        UIPopupPanelManager.PlayPopup(_store, true);
    }

    void TryLevelUp()
    {
        CommonDefine.MoneyType _type; 
        int _cash;

        // The cost is looked up again at click time with the same call SetData uses.
        MonoSingleton<XtsDataManager>.Instance.GetRandomSoulUpMoney(m_accountCharacter.GradeLevel, out _type, out _cash);

        if (Singleton<AccountManager>.Instance.IsBuyPossible(_type, _cash))
        {
            MonoSingleton<RWebSocketClientManager>.Instance.Request_CharacterSoulGacha(m_accountCharacter.CharacterSrl);
        }
        else
        {
            // When the money is insufficient, a message box opens whose callback opens the cash
            // store.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, () =>
            {
                OpenShop();
            });
        }
    }

    public void SetAccountCharacter(AccountGameCharacter accountCharacter)
    {
        m_accountCharacter = accountCharacter;
    }

    void OnClickFunction(GameObject go)
    {
        //	決定ボタン
        if (go == btnOK)
        {
            TryLevelUp();
        }

        //	閉じるボタン
        else if (go == btnCancel)
        {
            Out();
        }

        else if (go == btnResultNormal || btnResultGreate == go)
        {
            Out();
        }

        else if (go == btnCash)
        {
            OpenShop();
        }
    }

    void OnCharacterSoulGacha(CharacterSoulGachaNotify notify)
    {
        // A notify that is not judged a success is ignored, leaving the gacha view in place.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            Result(notify.RewardGachaCount);
        }
    }
}
