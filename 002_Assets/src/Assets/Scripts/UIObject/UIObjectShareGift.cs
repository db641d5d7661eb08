/*
 * Shows the reward for the next share. While the account's boast count is 2 or less, the gift
 * table entry for count + 1 sets the icon and the amount. A higher count or a missing entry hides
 * the object.
 */
using UnityEngine;

public class UIObjectShareGift : MonoBehaviour 
{
    public UILabel labelShareGift;
    public UISprite spriteGiftType;
    public UILabel labelText;

    public void Show()
    {
        int curBoastCountToday = Singleton<AccountManager>.Instance.KakaoBoastCount;

        if( curBoastCountToday <= 2 )
        {
            // A count of 0 looks up gift 1, and a count of 2 looks up gift 3.
            BaseCommon.BaseFriends_Share_Gift boastGift = MonoSingleton<XtsDataManager>.Instance.GetFriendShareGift( curBoastCountToday + 1 );
            if( boastGift != null )
            {
                gameObject.SetActive(true);

                spriteGiftType.spriteName = CommonDefine.REWARD_ICON_NAME[ boastGift.ShareRewardType ];
                labelShareGift.text = Localization.Get( "NumberPlus", boastGift.ShareRewardNum );
            }
            else
            {
                gameObject.SetActive(false);    // 자랑하기 보상이 없다면
            }
        }
        else
        {
            gameObject.SetActive(false);    // 자랑하기 회수를 넘기면
        }
    }
}
