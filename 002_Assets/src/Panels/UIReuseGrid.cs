using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 셀 몇 개를 다시 써서 긴 목록을 보여주는 그리드. 셀은 그리드의 자식(UIReuseScrollViewCell)이다.
/// 스크롤뷰가 움직인 만큼 보이는 첫 줄을 정하고, 셀마다 그 자리의 항목을 UpdateData 로 준다.
/// </summary>
public class UIReuseGrid : MonoBehaviour
{
	public UIScrollView m_ReuseScrollView;
	public int maxPerLine = 1;			// 한 줄의 셀 수
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	private List<IReuseCellData> m_listData = new List<IReuseCellData>();
	private UIReuseScrollViewCell[] m_cells = new UIReuseScrollViewCell[0];
	private Vector2 m_startClipOffset;
	private int m_firstLine;

	public List<IReuseCellData> GetDataList
	{
		get { return m_listData; }
	}

	public void InitData(List<IReuseCellData> listData)
	{
		m_cells = GetComponentsInChildren<UIReuseScrollViewCell>(true);
		m_startClipOffset = m_ReuseScrollView.panel.clipOffset;

		m_listData.Clear();
		if (listData != null)
		{
			m_listData.AddRange(listData);
		}

		m_firstLine = 0;
		UpdateAllCellData();
	}

	public void AddItem(IReuseCellData data, bool update)
	{
		m_listData.Add(data);

		if (update)
			UpdateAllCellData();
	}

	public void RemoveItem(IReuseCellData data, bool update)
	{
		m_listData.Remove(data);

		if (update)
			UpdateAllCellData();
	}

	public void ClearItem(bool update = true)
	{
		m_listData.Clear();

		if (update)
			UpdateAllCellData();
	}

	// 셀마다 보이는 자리의 항목을 다시 준다.
	public void UpdateAllCellData()
	{
		int first = m_firstLine * maxPerLine;

		for (int i = 0; i < m_cells.Length; i++)
		{
			int index = first + i;
			if (index >= m_listData.Count)
			{
				m_cells[i].gameObject.SetActive(false);
				continue;
			}

			m_cells[i].gameObject.SetActive(true);
			m_cells[i].transform.localPosition = CellPosition(index);
			m_cells[i].UpdateData(m_listData[index]);
		}
	}

	void LateUpdate()
	{
		int firstLine = FirstVisibleLine();
		if (firstLine != m_firstLine)
		{
			m_firstLine = firstLine;
			UpdateAllCellData();
		}
	}

	// 스크롤한 거리로 정한 첫 줄 (목록 끝에서는 셀이 모자라지 않게 멈춘다)
	int FirstVisibleLine()
	{
		Vector2 clipOffset = m_ReuseScrollView.panel.clipOffset;
		float distance;
		float lineSize;

		if (m_ReuseScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			distance = clipOffset.x - m_startClipOffset.x;
			lineSize = cellWidth;
		}
		else
		{
			distance = m_startClipOffset.y - clipOffset.y;
			lineSize = cellHeight;
		}

		int cellLines = Mathf.Max(1, m_cells.Length / maxPerLine);
		int dataLines = (m_listData.Count + maxPerLine - 1) / maxPerLine;
		int line = Mathf.FloorToInt(distance / lineSize);

		return Mathf.Clamp(line, 0, Mathf.Max(0, dataLines - cellLines));
	}

	Vector3 CellPosition(int index)
	{
		int line = index / maxPerLine;
		int column = index % maxPerLine;

		if (m_ReuseScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			return new Vector3(cellWidth * line, -cellHeight * column, 0f);
		}
		return new Vector3(cellWidth * column, -cellHeight * line, 0f);
	}
}
