/*
 * Shows the given reward description in the header label.
 */
using UnityEngine;

public class UIObjectVipRewardAllHead : MonoBehaviour
{
    public UILabel labelVipRewardHead;

    public void SetData(string rewardDesc)
    {
        labelVipRewardHead.text = rewardDesc;
    }
}
