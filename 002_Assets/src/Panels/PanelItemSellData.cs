using System;

/// <summary>
/// 아이템 판매 목록의 한 칸 (UIObjectSlotEquipInvenItem 이 보여준다): 아이템, 수량, 눌렀을 때 알릴 곳.
/// </summary>
public class PanelItemSellData : IReuseCellData
{
	public int m_Index;
	public RCommon.ItemInfo m_gameItemInfo;
	public int m_itemNum;
	public Action<int> eventItemIndex;

	public int Index
	{
		get { return m_Index; }
		set { m_Index = value; }
	}
}
