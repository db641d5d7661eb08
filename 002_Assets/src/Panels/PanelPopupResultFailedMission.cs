using UnityEngine;

/// <summary>
/// 실패 결과창의 미션 한 줄: 미션 설명, 성공/실패 표시, 달성 수 / 목표 수.
/// </summary>
public class PanelPopupResultFailedMission : MonoBehaviour
{
	public UILabel labelMission;
	public UILabel labelCount;
	public GameObject goSuccess;
	public GameObject goFail;

	public void SetData(string missionDesc, bool isSuccess, int conditionNum, int? result)
	{
		labelMission.text = missionDesc;

		goSuccess.SetActive(isSuccess);
		goFail.SetActive(!isSuccess);

		// 올콤보, 전원생존처럼 수가 없는 미션은 표시만 한다.
		labelCount.text = result.HasValue ? string.Format("{0} / {1}", result.Value, conditionNum) : string.Empty;
	}
}
