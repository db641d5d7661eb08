/*
 * Shows a player's profile photo. SetData requests the photo by URL, or sets the default thumbnail
 * when the URL is empty. SetPohoto applies the texture once it has loaded, and Clear cancels a
 * pending request for the stored URL and callback.
 */
using UnityEngine;

public class UIObjectSlotPlayer : MonoBehaviour
{
	public UITexture textureImage;

	private string m_ImageUrl;

	public void SetData(string imageUrl)
	{
		m_ImageUrl = imageUrl;
		if (!string.IsNullOrEmpty(imageUrl))
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(imageUrl, SetPohoto);
		}
		else
		{
			textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
		}
	}

	private void ExchangeTexture(string file)
	{
		if (textureImage.mainTexture != null && textureImage.mainTexture.name == file)
		{
			return;
		}
		string text = string.Empty;
		// Without a main player the URL stays empty, so the current texture is unloaded and the
		// default thumbnail is used.
		if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
		{
			text = Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetImageUrl;
		}
		if (!string.IsNullOrEmpty(text))
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(text, SetPohoto);
			return;
		}
		if (textureImage.mainTexture != null)
		{
			Resources.UnloadAsset(textureImage.mainTexture);
			textureImage.mainTexture = null;
		}
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
	}

	private void Disable()
	{
		Clear();
	}

	private void Clear()
	{
		MonoSingleton<ResourceManager>.Instance.CancelReserve(m_ImageUrl, SetPohoto);
	}

	private void SetPohoto(Texture2D texture)
	{
		// A null result keeps whatever texture is already shown.
		if (texture != null)
		{
			textureImage.mainTexture = texture;
		}
	}
}
