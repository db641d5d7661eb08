// Stand-in for the Tnk ad SDK's event handler component: a game script derives from it and receives the ad events.
using UnityEngine;

namespace TnkAd
{
	public class CustomEventHandler : MonoBehaviour
	{
		public virtual void onClose(int type)
		{
		}

		public virtual void onFailure(int errCode)
		{
		}
	}
}
