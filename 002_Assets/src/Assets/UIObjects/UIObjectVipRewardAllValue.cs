/*
 * Passes the count, type, grade and id of each VipInfo entry to the UIObjectVipValue cell with the
 * same index. The list must not be longer than arryUiObjectValue, and cells past its end are left
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIObjectVipRewardAllValue : MonoBehaviour
{
    public UIObjectVipValue[] arryUiObjectValue;

    public void SetData(List<XtsDataManager.VipInfo> listVipInfo)
    {
        for (int i = 0; i < listVipInfo.Count; ++i)
        {
            arryUiObjectValue[i].SetData(listVipInfo[i].effectCount, listVipInfo[i].effectType, listVipInfo[i].vipGrade, listVipInfo[i].id);
        }
    }
}
