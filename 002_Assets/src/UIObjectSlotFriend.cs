/*
 * Friend avatar slot that shows a default thumbnail at once and replaces it with the profile photo
 * when the asynchronous load returns. It lights up as many listFriend markers as the stage friend
 * count, capped by the list length. A click raises eventFriendProfile with the stored uid, and
 * disabling cancels a pending photo request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIObjectSlotFriend : MonoBehaviour
{
	public List<GameObject> listFriend;

	public UITexture textureImage;

	public Action<string> eventFriendProfile;

	private string m_urlImage;

	private string m_uid;

	private void Awake()
	{
		UIEventListener.Get(base.gameObject).onClick = OnClickFunction;
	}

	public void SetData(string uid, string imageUrl, int StagefriendCout)
	{
		m_uid = uid;
		m_urlImage = imageUrl;
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
		// A null or empty URL keeps the default image and starts no request.
		if (!string.IsNullOrEmpty(imageUrl))
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(imageUrl, SetPhoto);
		}
		for (int i = 0; i < listFriend.Count; i++)
		{
			listFriend[i].SetActive(false);
		}
		if (StagefriendCout <= 0)
		{
			return;
		}
		// Markers past the list end are skipped; for example, a count of 5 with 3 markers lights
		// all 3.
		for (int j = 0; j < StagefriendCout; j++)
		{
			if (j >= listFriend.Count)
			{
				break;
			}
			listFriend[j].SetActive(true);
		}
	}

	private void ExchangeTexture(string file)
	{
		// Does nothing if a texture with that name is already shown. Otherwise it requests the
		// main player's photo, or unloads the current texture and falls back to the default.
		if (textureImage.mainTexture != null && textureImage.mainTexture.name == file)
		{
			return;
		}
		AccountKaKaoUserData getkakaoMainPlayer = Singleton<AccountManager>.Instance.GetkakaoMainPlayer;
		string imageUrl= getkakaoMainPlayer.GetImageUrl;
		if (!string.IsNullOrEmpty(imageUrl))
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(imageUrl, SetPhoto);
			return;
		}
		if (textureImage.mainTexture != null)
		{
			Resources.UnloadAsset(textureImage.mainTexture);
			textureImage.mainTexture = null;
		}
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
	}

	private void OnDisable()
	{
		Clear();
	}

	private void Clear()
	{
		// Cancels with the same URL and callback pair used to reserve, so SetPhoto does not fire
		// for a disabled slot.
		MonoSingleton<ResourceManager>.Instance.CancelReserve(m_urlImage, SetPhoto);
	}

	private void SetPhoto(Texture2D texture)
	{
		// A null result leaves the default thumbnail in place.
		if (texture != null)
		{
			textureImage.mainTexture = texture;
		}
	}

	private void OnClickFunction(GameObject go)
	{
		if (base.gameObject == go)
		{
			Utility.SafeInvoke(eventFriendProfile, m_uid);
		}
	}
}
