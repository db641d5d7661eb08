// Stand-in for the Kakao SDK's KakaoNativeExtension (Kakao sign-in, profile, friends, messages): a plain local sign-in.
// Login signs the one local user in (its token lives while the program runs, kept with the app's data: other data, as after a new install, has none), Logout and Unregister sign it out;
// each call answers through the caller's complete or error delegate, as the SDK does. Calls that need a signed-in
// user answer the error "-401" when no one is signed in. The message-block setting is asked in a NativeDialog.
// Friends are the test's lists and the lines of the file that the environment variable KAKAO_FRIENDS names
// (one friend a line: id,nickname,1 for a friend who plays the game or 0 for one who doesn't).
using System.Collections.Generic;

public class KakaoNativeExtension
{
	public const string NotAuthorizedStatus = "-401";

	public static readonly KakaoNativeExtension Instance = new KakaoNativeExtension();

	private static string s_tokenFolder;

	private static bool s_hasToken
	{
		get { return s_tokenFolder != null && s_tokenFolder == UnityEngine.Application.persistentDataPath; }
		set { s_tokenFolder = value ? UnityEngine.Application.persistentDataPath : null; }
	}

	private KakaoResponseHandler.CompleteDelegate m_onTokens;

	public static bool hasValidTokenCache()
	{
		return s_hasToken;
	}

	public void Init(string clientId, string secretKey, KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.CompleteDelegate onTokens)
	{
		m_onTokens = onTokens;
		onComplete();
	}

	public void Authorized(System.Action<bool> onAuthorized)
	{
		onAuthorized(s_hasToken);
	}

	public void Login(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		SetToken(true);
		onComplete();
	}

	public void Logout(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		SetToken(false);
		onComplete();
	}

	public void Unregister(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		if (!s_hasToken)
		{
			onError(NotAuthorizedStatus, "not logged in");
			return;
		}
		SetToken(false);
		onComplete();
	}

	public void LocalUser(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		if (!s_hasToken)
		{
			onError(NotAuthorizedStatus, "not logged in");
			return;
		}
		KakaoLocalUser user = KakaoLocalUser.Instance;
		user.userId = KakaoLocalUser.LocalUserId;
		user.nickName = KakaoLocalUser.LocalNickName;
		user.profileImageUrl = string.Empty;
		user.countryIso = "KR";
		onComplete();
	}

	public void Friends(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		if (!s_hasToken)
		{
			onError(NotAuthorizedStatus, "not logged in");
			return;
		}
		KakaoFriends.Instance.appFriends = new List<KakaoFriends.Friend>(KakaoFriends.testAppFriends);
		KakaoFriends.Instance.friends = new List<KakaoFriends.Friend>(KakaoFriends.testFriends);
		string file = System.Environment.GetEnvironmentVariable("KAKAO_FRIENDS");
		if (!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
		{
			foreach (string line in System.IO.File.ReadAllLines(file))
			{
				string[] fields = line.Split(',');
				if (fields.Length < 3)
					continue;
				KakaoFriends.Friend friend = new KakaoFriends.Friend { userid = fields[0].Trim(), nickname = fields[1].Trim(), profileImageUrl = string.Empty, supportedDevice = true };
				(fields[2].Trim() == "1" ? KakaoFriends.Instance.appFriends : KakaoFriends.Instance.friends).Add(friend);
			}
		}
		onComplete();
	}

	// Kakao's own dialog: the player chooses whether game messages from friends are received or blocked.
	public void ShowMessageBlockDialog(KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		if (!s_hasToken)
		{
			onError(NotAuthorizedStatus, "not logged in");
			return;
		}
		NativeDialog.Open("KakaoTalk", "Game messages", new string[] { "Receive", "Block" }, delegate(int button)
		{
			KakaoLocalUser.Instance.messageBlocked = button == 1;
			onComplete();
		});
	}

	// Nothing leaves this machine: the message counts as sent.
	public void SendLinkMessage(string templateId, string receiverId, string imagePath, string executeUrl, Dictionary<string, string> templateArgs,
	                            KakaoResponseHandler.CompleteDelegate onComplete, KakaoResponseHandler.ErrorDelegate onError)
	{
		if (!s_hasToken)
		{
			onError(NotAuthorizedStatus, "not logged in");
			return;
		}
		onComplete();
	}

	private void SetToken(bool hasToken)
	{
		s_hasToken = hasToken;
		if (m_onTokens != null)
			m_onTokens();
	}
}
