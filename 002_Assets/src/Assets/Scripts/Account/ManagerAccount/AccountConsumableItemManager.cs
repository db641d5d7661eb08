/*
 * Stores consumable shop items in a public dictionary keyed by item id and looks them up by that
 * id.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseCommon;
using RCommon;

public class AccountConsumableItemManager : MonoSingleton<AccountConsumableItemManager> {

	public Dictionary<int, ConsumableItem> m_dictConsumableItem = new Dictionary<int, ConsumableItem>();
	
	
	public void SetAddItem()
	{

	}
	
	
	/// <summary>
	/// Returns false with a null item when the id has no entry.
	/// </summary>
	public bool TryGetConsumableItem(int _itemId, out ConsumableItem _item)
	{
		return m_dictConsumableItem.TryGetValue(_itemId, out _item);
	}
	
	/// <summary>
	/// One shop consumable: id, count, skill id, price with its currency type, display texts, asset
	/// name and sale flags.
	/// </summary>
	public class ConsumableItem
	{
		public int itemId;
		public int itemCount;
		public int skillId;
		public int itemPrice;
		public int itemMoneyType;   // 사용하고자하는 화폐 타입 (유료 or 서비스)
		
		public string itemName;     // 상점에 노출되는 이름
		public string description;  // 상점에 노출되는 설명
		public string itemAssetName;
		
		public bool IsSale;         // 현재 팔고 있는지 여부
		public bool IsRePurchase;   // 1회 유료 구입 이후 재구입 여부  -> 상시 0  일회성 1
		
		public ConsumableItem(int _itemId, int _itemCount, int _skillId, int _itemPrice, int _itemMoneyType, string _itemName, string _description, string _itemAssetName, bool _IsSale)
		{
			itemId = _itemId;
			itemCount = _itemCount;
			skillId = _skillId;
			itemPrice = _itemPrice;
			itemMoneyType = _itemMoneyType;
			itemName = _itemName;
			description = _description;
			itemAssetName = _itemAssetName;
			IsSale = _IsSale;
			
			// The re-purchase flag is not a constructor argument and always starts false.
			IsRePurchase = false;
		}
	}
}
