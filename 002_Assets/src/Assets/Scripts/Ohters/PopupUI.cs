/*
 * Registry and loader for popup panels, plus a shared touch-blocking overlay. On first use it
 * scans every UIRoot not on the EyeCatch layer and indexes all child UIPopupPanels by name,
 * inactive ones included. Panels not found are loaded from Resources under UI/ and cached. Touch
 * defence is counted by bit flags, so several callers can hold it at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupUI : MonoSingleton<PopupUI> {

    /// <summary>
    /// Guards InitData so the scan runs once, whether Awake or an earlier GetPanel triggers it.
    /// </summary>
    private bool mIsAwaken = false;

    private Dictionary<string, UIPopupPanel> m_dictPanel = new Dictionary<string, UIPopupPanel>();

    private UIRoot m_uiRoot2D = null;

    private PanelTouchDefence    m_panelTouchDefence = null;

    private int m_defence_type = 0;

    public enum TOUCH_DEFENCE_TYPE {
        MANUAL = 1 << 0,
        PACKET = 1 << 1,
    }

    protected override void OnAwake()
    {
        InitData();
    }

    private void InitData() 
    {
        if (mIsAwaken)
            return;

        mIsAwaken = true;

        UIRoot[] root_list = FindObjectsOfType<UIRoot>();

        foreach (UIRoot root in root_list)
        {
            if(root.gameObject.layer == LayerMask.NameToLayer("EyeCatch"))
                continue;

            UIPopupPanel[] panelList = root.GetComponentsInChildren<UIPopupPanel>(true);
            foreach (UIPopupPanel panel in panelList)
            {
                if (panel == null)
                    continue;

                // Dictionary.Add throws on a duplicate key, so two scene panels with the same name
                // stop the scan.
                m_dictPanel.Add(panel.name, panel);
            }

            // The root whose camera is orthographic becomes the parent for loaded panels; if
            // several qualify, the last one wins.
            if (root.GetComponentInChildren<Camera>().orthographic == true)
            {
                m_uiRoot2D = root;
            }
        }

        m_panelTouchDefence = GetPanel<PanelTouchDefence>("PanelTouchDefence");
    }

    private string MakeResourcesPath(string panelName)
    {
        return "UI/" + panelName;
    }

    /// <summary>
    /// A panel loaded here is cached under the requested name, starts inactive and is reparented
    /// under the 2D root with its local transform kept. A prefab without a UIPopupPanel is
    /// destroyed and null is returned.
    /// </summary>
    public UIPopupPanel GetPanel(string panelName) 
    {
        if (string.IsNullOrEmpty(panelName))
            return null;

        InitData();

        UIPopupPanel panel = null;
        if (m_dictPanel.TryGetValue(panelName, out panel) == false)
        {
            GameObject pObject = (GameObject)Instantiate(Resources.Load(MakeResourcesPath(panelName)));
            if (pObject != null)
            {
                panel = pObject.GetComponent<UIPopupPanel>();
                if (panel != null)
                {
                    m_dictPanel.Add(panelName, panel);
                    pObject.SetActive(false);
                    Utility.SetParentSaveChildLocalTranform(m_uiRoot2D.transform, pObject.transform);
                } else {
                    DestroyImmediate(pObject);
                }
            }
        }

        return panel;
    }

    public T GetPanel<T>(string panelName) where T : UIPopupPanel
    {
        // Uses a direct cast, so a panel of another type throws InvalidCastException instead of
        // returning null.
        return (T)GetPanel(panelName);
    }

    public bool IsTouchDefencePlaying() {
        return m_panelTouchDefence.objNetworkLoading.activeInHierarchy;
    }

    /// <summary>
    /// Example: PlayTouchDefence with MANUAL and then PACKET gives 3 and shows the loading object.
    /// Stopping PACKET leaves 1, so the overlay stays in until MANUAL is stopped and the flags
    /// reach 0. StopTouchDefence does not change the loading object.
    /// </summary>
    public void PlayTouchDefence(TOUCH_DEFENCE_TYPE type) {
        m_defence_type |= (int)type;

        if (m_defence_type > 0) {
            bool network_loading_active = (m_defence_type & (int)TOUCH_DEFENCE_TYPE.PACKET) > 0;

            m_panelTouchDefence.objNetworkLoading.SetActive(network_loading_active);

            if (m_panelTouchDefence.IsIn == false) {
                m_panelTouchDefence.In(1000);
            }
        }
    }

    public void StopTouchDefence(TOUCH_DEFENCE_TYPE type) {
        m_defence_type &= ~(int)type;

        if (m_defence_type == 0 && m_panelTouchDefence.IsIn) {
            m_panelTouchDefence.OutNow();
        }
    }
}
