namespace RCommon
{
	/// <summary>
	/// None is 0, so an unset penalty means no penalty.
	/// </summary>
	public enum ePenalty
	{
		None = 0,
		CS = 1,		//	clientside
		Illegal = 2,	//  bad ingame	
	}

}
