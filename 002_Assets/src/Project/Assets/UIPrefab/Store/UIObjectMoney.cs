/*
 * Shows a price as an icon and a localized number; the Real money type reuses the Cash entry of
 * STORE_MONEY for its icon.
 */
using UnityEngine;

public class UIObjectMoney : MonoBehaviour
{
    public UISprite spriteIcon;
    public UILabel labelCost;

    public void SetData(CommonDefine.MoneyType moneyType, int moneyValue)
    {
        spriteIcon.spriteName = moneyType != CommonDefine.MoneyType.Real ? CommonDefine.STORE_MONEY[(int)moneyType] : CommonDefine.STORE_MONEY[(int)CommonDefine.MoneyType.Cash];
        labelCost.text = Localization.Get("Number", moneyValue);
    }
}
