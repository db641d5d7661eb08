// Stand-in for the Kakao SDK's KakaoResponseHandler: the delegates through which each Kakao call answers its caller
// (completion, or an error with a numeric status and a message).
public class KakaoResponseHandler
{
	public delegate void CompleteDelegate();
	public delegate void ErrorDelegate(string status, string message);
}
