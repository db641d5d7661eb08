/*
 * League tiers run 1 to 5; only the type enum adds None at 0.
 */
namespace RCommon
{
	public enum eLeagueTier
	{
		Beginner = 1,
		Bronze = 2,
		Silver = 3,
		Gold = 4,
		Platinum = 5,
	}

	public enum eLeagueType
	{
		None = 0,
		Beginner = 1,
		Bronze = 2,
		Silver = 3,
		Gold = 4,
		Platinum = 5,
	}
}
