/*
 * Shows one level reward, a BaseGift with a count, through a set of reward widgets. SetData first
 * clears every widget. It then shows the single widget that matches the gift type. The count label
 * is visible only for the User type.
 */
using UnityEngine;

public class UIObjectLevelReward : MonoBehaviour
{
    /// <summary>
    /// Each value is an index into uiobjectMailreward, so the inspector array must be ordered Soul
    /// 0, Item 1, Character 2, Default 3, Box 4 and hold at least five entries.
    /// </summary>
    private enum MailRewardShapeType
    {
        Soul,
        Item,
        Character,
        Default,

        Box
    };

    public UIObjectMailReward[] uiobjectMailreward;

    public UILabel labelCount;

    public void SetData(BaseCommon.BaseGift baseGift, int count)
    {
        for (int i = 0; i < uiobjectMailreward.Length; i++)
        {
            uiobjectMailreward[i].Clear();
        }

        RCommon.eGiftRewardType type = (RCommon.eGiftRewardType)baseGift.GiftType;
        switch (type)
        {
            case RCommon.eGiftRewardType.User:
                labelCount.gameObject.SetActive(true);
                // The Default shape gets both the gift value and the count.
                uiobjectMailreward[(int)MailRewardShapeType.Default].SetData(baseGift.GiftValue, count);
                
                labelCount.text = count.ToString();
                break;
            case RCommon.eGiftRewardType.Item:
                labelCount.gameObject.SetActive(false);
                uiobjectMailreward[(int)MailRewardShapeType.Item].SetData(baseGift.GiftValue);
                break;
            case RCommon.eGiftRewardType.Character:
                labelCount.gameObject.SetActive(false);
                uiobjectMailreward[(int)MailRewardShapeType.Character].SetData(baseGift.GiftValue);
                break;
            case RCommon.eGiftRewardType.CharacterSoul:
                labelCount.gameObject.SetActive(false);
                uiobjectMailreward[(int)MailRewardShapeType.Soul].SetData(baseGift.GiftValue, count);
                break;
            // Gacha and unlisted types go to the Box shape with the type first, because that
            // widget reads values[0] as the reward type and values[1] as the gift value.
            case RCommon.eGiftRewardType.RandomGacha:
                labelCount.gameObject.SetActive(false);
                uiobjectMailreward[(int)MailRewardShapeType.Box].SetData((int)type, baseGift.GiftValue);
                break;
            default:
                labelCount.gameObject.SetActive(false);
                uiobjectMailreward[(int)MailRewardShapeType.Box].SetData((int)type, baseGift.GiftValue);
                break;
        }
    }


}
