// Stand-in for the Kakao SDK's KakaoFriends: the signed-in user's friends (appFriends play the game, friends don't),
// filled by KakaoNativeExtension.Friends from the lists a test gives (testAppFriends, testFriends; empty by default)
// and from the file that KAKAO_FRIENDS names.
using System.Collections.Generic;

public class KakaoFriends
{
	public class Friend
	{
		public string userid;
		public string nickname;
		public string profileImageUrl;
		public bool supportedDevice;
		public bool messageBlocked;
	}

	public static readonly List<Friend> testAppFriends = new List<Friend>();
	public static readonly List<Friend> testFriends = new List<Friend>();

	public static readonly KakaoFriends Instance = new KakaoFriends();

	public List<Friend> appFriends = new List<Friend>();
	public List<Friend> friends = new List<Friend>();

	public bool hasFriends()
	{
		return appFriends.Count > 0 || friends.Count > 0;
	}
}
