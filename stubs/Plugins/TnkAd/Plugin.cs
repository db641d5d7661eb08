// Stand-in for the Tnk ad SDK's TnkAd.Plugin: no ads are shown here. Calls succeed with nothing shown; an interstitial
// ad that is asked to show answers the handler object named in prepareInterstitialAd the way the SDK reports an ad
// it could not show: its CustomEventHandler gets onFailure.
using UnityEngine;

namespace TnkAd
{
	public class Plugin
	{
		public const int NoAdError = -1;

		public static readonly Plugin Instance = new Plugin();

		private string m_handlerName;

		public void applicationStarted()
		{
		}

		public void setUserName(string userName)
		{
		}

		public void actionCompleted(string actionName)
		{
		}

		public void prepareInterstitialAd(string logicName, string handlerName)
		{
			m_handlerName = handlerName;
		}

		public void showInterstitialAd()
		{
			if (m_handlerName == null)
				return;

			GameObject handlerObject = GameObject.Find(m_handlerName);
			CustomEventHandler handler = handlerObject != null ? handlerObject.GetComponent<CustomEventHandler>() : null;
			if (handler != null)
				handler.onFailure(NoAdError);
		}

		public bool isInterstitialAdVisible()
		{
			return false;
		}

		public void onBackPressed()
		{
		}
	}
}
