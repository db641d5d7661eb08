/*
 * Shows the result popup for a newly made or upgraded item, with its name, image and stats.
 * SetData stores a close callback, and the close button runs it right after Out, so the caller can
 * carry on once the popup is dismissed.
 */
using UnityEngine;

public class PanelPopupEquipScene : UIPopupPanel
{
    [SerializeField] GameObject btnClose = null;
    [SerializeField] UILabel labelName = null;
    [SerializeField] GameObject objNewItem = null;

    [SerializeField] UIObjectItemStat scriptItemStat = null;
    [SerializeField] UIObjectItem scriptItemImage = null;


    System.Action m_eventClose = null;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }

    protected override void OnOut()
    {
        base.OnOut();
        objNewItem.SetActive(false);
    }


    public void SetData(RCommon.ItemInfo item_data, System.Action eventClose)
    {
        m_eventClose = eventClose;
        // A null item stores the callback but leaves the previous name, image and stats shown.
        if (item_data != null)
        {
            BaseCommon.BaseEquip_List itemdata;
            MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_data.ItemKey, out itemdata);



            // The title is set only when equip base data is found, while image and stats are set
            // either way.
            if (itemdata != null)
            {
                labelName.text = Localization.Get("GetItemTitle", itemdata.EquipName);
            }
            scriptItemImage.SetData(item_data, itemdata);
            scriptItemStat.SetData(item_data.ItemKey, item_data.Enchant);
        }
        objNewItem.SetActive(false);
    }

    void OnClickFunction(GameObject obj)
    {
        if (btnClose == obj)
        {
            Out();
            // Runs after Out, so the caller continues once this popup has closed.
            Utility.SafeInvoke(m_eventClose);
        }
    }

}
