/*
 * Shows the icon for a currency-like mail reward. It maps the reward subtype in values[0] to a
 * sprite name, then hands the same values to the base reward class.
 */
using RCommon;
using UnityEngine;

public class UIObjectMailRewardObject : UIObjectMailReward
{
    [SerializeField]
    private UISprite sprData;

    public override void SetData(params int[] values)
    {
        // values must hold at least one element. A subtype not listed here leaves whatever sprite
        // name sprData already had.
        switch ((eGiftRewardSubUserType)values[0])
        {
            case eGiftRewardSubUserType.CampaignSta:
                sprData.spriteName = "IconStamina";
                break;
            case eGiftRewardSubUserType.Cash:
                sprData.spriteName = "IconCash";
                break;
            case eGiftRewardSubUserType.Gold:
                sprData.spriteName = "IconGameMoney";
                break;
            case eGiftRewardSubUserType.SingleRankingSta:
                sprData.spriteName = "IconStaminaSingle";
                break;
            case eGiftRewardSubUserType.Honor:
                sprData.spriteName = "IconVSPoint";
                break;
            case eGiftRewardSubUserType.GachaTicket:
                sprData.spriteName = "IconGachaFree1";
                break;
            case eGiftRewardSubUserType.GachaSpecialTicket:
                sprData.spriteName = "IconGachaFree2";
                break;
        }

        // The base class still receives the values after the icon is chosen, whichever case
        // matched.
        base.SetData(values);
    }

    public override void Clear()
    {
        base.Clear();
    }
}
