/*
 * Shows the outcome of a random level-up from a before and an after character given through
 * SetData, which must run before OnIn. OnIn fills the character slot and level from the after
 * state and the gained levels from their difference. It also sets one of two success markers and
 * fills a stat comparison.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 랜덤 레벨 업 결과 화면
/// </summary>
public class PanelPopupRandomLvUpResult : UIPopupPanel
{
    #region - Variables & Properties -

    [SerializeField]
    private UIObjectSlotCharacter slotCharacter;

    [SerializeField]
    private UILabel labelLevelNum;

    [SerializeField]
    private UILabel labelLevelPlusNum;

    [SerializeField]
    private GameObject successObject;

    [SerializeField]
    private GameObject successGreatObject;

    [SerializeField]
    private UIObjectSimpleCharStatDiff scriptStatDiff;

    [SerializeField]
    private GameObject btnOk;
    
    private AccountGameCharacter m_beforeAccountGameCharacter;

    private AccountGameCharacter m_afterAccountGameCharacter;
    #endregion - Variables & Properties -

    #region - Unity Event -

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    #endregion - Unity Event -

    #region - Public Method -

    public void SetData(AccountGameCharacter before, AccountGameCharacter after)
    {
        m_beforeAccountGameCharacter = before;
        m_afterAccountGameCharacter = after;
    }

    #endregion - Public Method -

    #region - PopupPanel -

    protected override void OnIn(bool isFirstCall)
    {
        slotCharacter.SetData(m_afterAccountGameCharacter);

        // Example: a level of 10 before and 13 after gives an offset of 3, shown as the plus
        // value.
        int levelOffset = m_afterAccountGameCharacter.Level - m_beforeAccountGameCharacter.Level;

        labelLevelNum.text = Localization.Get("NumberLevel", m_afterAccountGameCharacter.Level);
        labelLevelPlusNum.text = Localization.Get("NumberPlus", levelOffset);

        // The two conditions are complementary, so exactly one marker is active; gains at or above
        // character_randomlevelup_grade show the great one.
        successObject.SetActive(levelOffset < CommonDefine.character_randomlevelup_grade);
        successGreatObject.SetActive(levelOffset >= CommonDefine.character_randomlevelup_grade);

        // The arguments go after first, then before, which is the reverse of SetData.
        scriptStatDiff.SetData(m_afterAccountGameCharacter, m_beforeAccountGameCharacter);
    }

    #endregion - PopupPanel -

    #region - Event -

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }

    #endregion - Event -
}
