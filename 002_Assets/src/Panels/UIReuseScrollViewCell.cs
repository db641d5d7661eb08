using UnityEngine;

/// <summary>
/// UIReuseGrid 가 다시 쓰는 셀. 셀이 보여줄 항목이 바뀌면 그리드가 UpdateData 로 넘겨준다.
/// </summary>
public class UIReuseScrollViewCell : MonoBehaviour
{
	public virtual void UpdateData(IReuseCellData celldata)
	{
	}
}
