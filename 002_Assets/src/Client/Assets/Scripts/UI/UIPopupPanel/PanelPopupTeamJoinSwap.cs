/*
 * Confirmation popup that compares the character now in a team slot with the one about to replace
 * it. The opener calls SetData with the slot index and both characters, then subscribes
 * eventSwapCharacter. The join button passes those three values back unchanged; close and cancel
 * dismiss the popup without calling back.
 */
using System;

public class PanelPopupTeamJoinSwap : UIPopupPanel
{
    public UnityEngine.GameObject btnClose;
    public UnityEngine.GameObject btnjoin;
    public UnityEngine.GameObject btnCancel;

    public UIObjectSlotCharacter slotPrevCharacter;
    public UIObjectSlotCharacter slotNextCharacter;
    
    public PanelPopupTeamJoinSwapCharacterStat characterStat;

    /// <summary>
    /// Invoked only from the join button, with the slot index, the leaving character and the
    /// arriving character.
    /// </summary>
    public Action<int, AccountGameCharacter, AccountGameCharacter> eventSwapCharacter;

    private AccountGameCharacter m_prevCharacter;
    private AccountGameCharacter m_nextCharacter;
    
    private int m_equipNum;


    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnjoin).onClick = OnClickFunction;
        UIEventListener.Get(btnCancel).onClick = OnClickFunction;
    }

    public void SetData(int equipNum, AccountGameCharacter prevCharacter, AccountGameCharacter nextCharacter)
    {
        m_prevCharacter = prevCharacter;
        m_nextCharacter = nextCharacter;
        m_equipNum = equipNum;

        slotPrevCharacter.SetData(prevCharacter);
        slotNextCharacter.SetData(nextCharacter);

        // The stat block marks how the arriving character's numbers differ from those of the
        // leaving one.
        characterStat.SetData(prevCharacter, nextCharacter);
    }

    private void OnClickFunction(UnityEngine.GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }else if(go == btnjoin)
        {
            Utility.SafeInvoke<int, AccountGameCharacter, AccountGameCharacter>(eventSwapCharacter, m_equipNum, m_prevCharacter, m_nextCharacter);
            Out();
        }else if(go == btnCancel)
        {
            Out();
        }
    }
}
