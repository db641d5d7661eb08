/*
 * Login and transfer modes share values: None is 0, guest is 1 and profile is 2.
 */
namespace RCommon
{
	public enum eLoginMode
	{
		None = 0,
		GuestMode = 1,
		ProfileMode = 2,
	}

	public enum eTransferMode
	{
		None = 0,
		GuestMode = 1,
		ProfileMode = 2,
	}
}
