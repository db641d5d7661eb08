// Stand-in for Google Analytics for Unity's GoogleAnalyticsV3: records nothing and sends nothing.
public class GoogleAnalyticsV3 : MonoSingleton<GoogleAnalyticsV3>
{
	public void LogScreen(string title)
	{
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
	}
}
