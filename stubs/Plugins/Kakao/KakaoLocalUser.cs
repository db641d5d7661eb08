// Stand-in for the Kakao SDK's KakaoLocalUser: the signed-in user's profile, filled by KakaoNativeExtension.LocalUser.
// This machine has one local Kakao user with a fixed id and nickname and no profile image.
public class KakaoLocalUser
{
	public const string LocalUserId = "100000001";
	public const string LocalNickName = "LocalPlayer";

	public static readonly KakaoLocalUser Instance = new KakaoLocalUser();

	public string userId;
	public string nickName;
	public string profileImageUrl;
	public string countryIso;
	public bool messageBlocked;
}
