/*
 * Shows a character thumbnail. A null or empty image name falls back to the default character
 * thumbnail, which is also what Clear shows.
 */
using UnityEngine;

public class UIObjectCharacterIcon : MonoBehaviour
{
	public UITexture textureImage;
	public void Activate(string thumbnail_img)
	{
		this.SetIconImg(thumbnail_img);
	}

	public virtual void Clear()
	{
		this.SetIconImg(null);
	}

	protected void SetIconImg(string thumbnail_img)
	{
		if (string.IsNullOrEmpty(thumbnail_img))
		{
			this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();
		}
		else
		{
			this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(thumbnail_img);
		}
	}
}
