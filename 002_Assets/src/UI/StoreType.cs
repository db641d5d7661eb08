namespace Common
{
	/// <summary>
	/// BaseStore.StoreType 값: 2 = 핫딜(자동 수락), 3 = 월정액 이벤트 상품.
	/// </summary>
	public enum StoreType : byte
	{
		StoreType_2 = 2,
		StoreType_3 = 3,
	}
}
