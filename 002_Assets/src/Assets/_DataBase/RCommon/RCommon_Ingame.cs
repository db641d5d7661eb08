/*
 * Speed settings are stored as ordinals 1 to 7, not as multipliers, with None at 0.
 */
namespace RCommon
{
	public enum eSpeed
	{
		None = 0,

		SpeedX05 = 1,
		SpeedX1 = 2,
		SpeedX15 = 3,
		SpeedX2 = 4,
		SpeedX25 = 5,
		SpeedX3 = 6,
		SpeedX35 = 7,

	}
}
