/*
 * Shows a character's result by passing it to the PanelPopupScoutResultCharacterInfo child, and
 * closes on the close button.
 */
using UnityEngine;

public class PanelPopupScoutResult : UIPopupPanel {

    public PanelPopupScoutResultCharacterInfo scoutcharacterInfo;
    public GameObject btnClose;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }


    public void SetData(AccountGameCharacter scountCharacter)
    {
        scoutcharacterInfo.SetData(scountCharacter);
    }


    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
    }

}
