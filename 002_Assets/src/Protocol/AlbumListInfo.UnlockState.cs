/// <summary>
/// unlock_state 비트: 난이도별 열림 (UnlockType 과 같은 비트), 0 이면 잠김
/// </summary>
public partial class AlbumListInfo
{
	public static class UnlockState
	{
		public const int LOCKED	= (int)UnlockType.None;
		public const int EZ		= (int)UnlockType.Easy;
		public const int NM		= (int)UnlockType.Normal;
		public const int HD		= (int)UnlockType.Hard;
		public const int SHD	= (int)UnlockType.Pro;
		public const int LG		= (int)UnlockType.Legend;
	}
}
