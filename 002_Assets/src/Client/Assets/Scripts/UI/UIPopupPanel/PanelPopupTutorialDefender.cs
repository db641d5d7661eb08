using System.Collections;

using UnityEngine;

public class PanelPopupTutorialDefender : UIPopupPanel
{
    /// <summary>
    /// Selects which defender object is active; each call turns on exactly one of the three.
    /// </summary>
    public enum DEFEND_TYPE
    {
        FULL,
        SONG_SELECT,
        TEAM_SELECT
    }

    // Components ---------------------------------------------------------------
    public GameObject goFullDefender;
    public GameObject goSongSelectDefender;
    public GameObject goTeamSelectDefender;
    public Transform tButton;
    public Transform tEasyButton;
    public Transform tNormalButton;
    public UIObjectTutorialMsgController msgController;

    // Others -------------------------------------------------------------------
    public System.Action eventClickButton;
    public System.Action eventClickEasyButton;
    public System.Action eventClickNormalButton;

    // Unity Functions ----------------------------------------------------------
    void Awake()
    {
        // All three proxies share one handler, which tells them apart by comparing the clicked
        // object.
        if (tButton != null) UIEventListener.Get(tButton.gameObject).onClick = OnClickFunction;
        if (tEasyButton != null) UIEventListener.Get(tEasyButton.gameObject).onClick = OnClickFunction;
        if (tNormalButton != null) UIEventListener.Get(tNormalButton.gameObject).onClick = OnClickFunction;
    }

    void OnEnable()
    {
        TutorialManager.Instance.SetPanelTutoEventRegistor();
    }
    void OnDisable()
    {
        // OnEnable calls Instance directly, while release goes through Instance only when
        // Instance_noneCreate is non-null.
        if (TutorialManager.Instance_noneCreate != null)
        {
            TutorialManager.Instance.SetPanelTutoEventRelease();
        }
    }

    // Public Functions ---------------------------------------------------------
    public void Clear()
    {
        // Resets the overlay so nothing is shown: all defenders, all three proxy buttons and the
        // message. JustDefenderOn and SetPosition start from this state.
        goFullDefender.SetActive(false);
        goSongSelectDefender.SetActive(false);
        goTeamSelectDefender.SetActive(false);
        tButton.gameObject.SetActive(false);
        tEasyButton.gameObject.SetActive(false);
        tNormalButton.gameObject.SetActive(false);
        msgController.Clear();
    }

    public void JustDefenderOn(DEFEND_TYPE _type)
    {
        Clear();
        goFullDefender.SetActive(_type == DEFEND_TYPE.FULL);
        goSongSelectDefender.SetActive(_type == DEFEND_TYPE.SONG_SELECT);
        goTeamSelectDefender.SetActive(_type == DEFEND_TYPE.TEAM_SELECT);
    }

    /// <summary>
    /// buttonName is searched for under panelName. When buttonCenterName is given, the search
    /// continues inside that result to reach a nested child. timer is the delay in seconds before
    /// the proxy appears.
    /// </summary>
    public void SetPosition(DEFEND_TYPE _type, string panelName, string buttonName, string buttonCenterName, bool isRotation, float timer = 0.2f)
    {
        Clear();

        goFullDefender.SetActive(_type == DEFEND_TYPE.FULL);
        goSongSelectDefender.SetActive(_type == DEFEND_TYPE.SONG_SELECT);
        goTeamSelectDefender.SetActive(_type == DEFEND_TYPE.TEAM_SELECT);

        var findPanel = FindButton(FindPanel(panelName), buttonName);
        if (!string.IsNullOrEmpty(buttonCenterName)) findPanel = FindButton(findPanel, buttonCenterName);
        // When the panel or a button is missing, the overlay is cleared and the popup closes
        // rather than showing a proxy with no target.
        if (findPanel == null)
        {
            Clear();
            Out();
            return;
        }

        tButton.localScale = findPanel.localScale;

        // isRotation turns the proxy 180 degrees about Z. Otherwise the rotation is reset, because
        // the same Transform is reused from step to step.
        if (isRotation) tButton.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        else tButton.localRotation = Quaternion.identity;

        (tButton.collider as BoxCollider).size = findPanel.GetComponent<BoxCollider>().size;
        (tButton.collider as BoxCollider).center = findPanel.GetComponent<BoxCollider>().center;
        
        // ButtonOn waits waitTime seconds and then runs the callback. The target's position is
        // read only when the callback runs, after the delay.
        StartCoroutine("ButtonOn", new WaitData(timer, () =>
        {
            // With IsHide set, hidePosition is added in local space after the world position is
            // matched, which offsets the proxy from the target.
            if (IsHide)
            {
                tButton.position = findPanel.position;
                tButton.localPosition += hidePosition;
            }
            else
            {
                tButton.position = findPanel.position;                
            }
            tButton.gameObject.SetActive(true);
        }));
    }    

    /// <summary>
    /// Unlike SetPosition, this does not call Clear first. Anything already shown stays, and
    /// isFullDefenderOn can only turn the full defender on.
    /// </summary>
    public void SetDifficult(string panelName, string easyButtonName, string normalbuttonName, bool isFullDefenderOn = false)
    {
        if (isFullDefenderOn)
        {
            goFullDefender.SetActive(true);
        }

        var findPanel = FindPanel(panelName);
        var findEasyButton = FindButton(findPanel, easyButtonName);
        var findNormalButton = FindButton(findPanel, normalbuttonName);
        // Both buttons must be found; otherwise neither proxy is shown and the popup closes.
        if (findEasyButton == null || findNormalButton == null)
        {
            Clear();
            Out();
            return;
        }

        // Uses a fixed 0.2-second delay. Each proxy is activated, then given its own target's
        // scale, collider and position, with the same IsHide offset rule.
        StartCoroutine("ButtonOn", new WaitData(0.2f, () =>
        {
            tEasyButton.gameObject.SetActive(true);
            tNormalButton.gameObject.SetActive(true);

            tEasyButton.localScale = findEasyButton.localScale;
            (tEasyButton.collider as BoxCollider).size = findEasyButton.GetComponent<BoxCollider>().size;
            (tEasyButton.collider as BoxCollider).center = findEasyButton.GetComponent<BoxCollider>().center;
            if (IsHide)
            {
                tEasyButton.position = findEasyButton.position;
                tEasyButton.localPosition += hidePosition;
            }
            else
            {
                tEasyButton.position = findEasyButton.position;                
            }

            tNormalButton.localScale = findNormalButton.localScale;
            (tNormalButton.collider as BoxCollider).size = findNormalButton.GetComponent<BoxCollider>().size;
            (tNormalButton.collider as BoxCollider).center = findNormalButton.GetComponent<BoxCollider>().center;
            if (IsHide)
            {
                tNormalButton.position = findNormalButton.position;
                tNormalButton.localPosition += hidePosition;
            }
            else
            {
                tNormalButton.position = findNormalButton.position;                
            }
        }));
    }

    public void SetMessage(UIObjectTutorialMsgController.MSGTYPE _type, string _msg, float timer = 0.2f)
    {
        StartCoroutine(PlayMessage(_type, _msg, timer));
    }

    /// <summary>
    /// Waits timer seconds before handing the message to msgController.
    /// </summary>
    IEnumerator PlayMessage(UIObjectTutorialMsgController.MSGTYPE _type, string _msg, float timer)
    {
        yield return new WaitForSeconds(timer);
        msgController.SetData(_type, _msg);
    }

    IEnumerator ButtonOn(WaitData _data)
    {
        yield return new WaitForSeconds(_data.waitTime);
        Utility.SafeInvoke(_data.onComplete);
    }

    // Private Functions --------------------------------------------------------
    Transform FindPanel(string panelName)
    {
        // Tries the exact name first, then the name with "(Clone)" appended, the suffix Unity
        // gives instantiated copies. GameObject.Find returns only active objects, so an inactive
        // panel yields null.
        var findPanel = GameObject.Find(panelName);

        if (findPanel == null)
        {
            panelName += "(Clone)";
            findPanel = GameObject.Find(panelName);
            if (findPanel == null)
            {
                return null;
            }
        }

        return findPanel.transform;
    }

    /// <summary>
    /// Depth-first search that checks the node itself before its children, in child order. The
    /// first match wins, so a duplicate name resolves to the earliest one found. A null panel
    /// returns null.
    /// </summary>
    Transform FindButton(Transform panel, string buttonName)
    {
        if (panel == null) return null;
        if (panel.name == buttonName) return panel.transform;

        for (int i = 0; i < panel.childCount; i++)
        {
            var findBtn = FindButton(panel.GetChild(i), buttonName);
            if (findBtn != null) return findBtn;
        }

        return null;
    }
    
    // UIEventLisiner logic function  ------------------------------------------
    void OnClickFunction(GameObject obj)
    {
        if (tButton.gameObject == obj) Utility.SafeInvoke(eventClickButton);
        else if (tEasyButton.gameObject == obj) Utility.SafeInvoke(eventClickEasyButton);
        else if (tNormalButton.gameObject == obj) Utility.SafeInvoke(eventClickNormalButton);
    }
}
