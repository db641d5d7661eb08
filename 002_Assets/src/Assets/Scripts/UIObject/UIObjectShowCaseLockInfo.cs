using UnityEngine;

/// <summary>
/// 쇼케이스 스테이지 각각의 상태정보 표시창입니다.
/// (락/클리어/신규)
/// </summary>
public class UIObjectShowCaseLockInfo : MonoBehaviour
{
    [SerializeField]
    private GameObject[] goLocks;

    /// <summary>
    /// goLocks is indexed by the state's integer value, so its order must match ShowCaseStageState.
    /// Exactly one object stays on.
    /// </summary>
    public void SetData(CommonDefine.ShowCaseStageState state)
    {
        for (int i = 0;i < goLocks.Length;i++)
        {
            goLocks[i].SetActive(false);
        }

        goLocks[(int)state].SetActive(true);
    }
}
