/*
 * Shows one team-skill icon loaded as a character thumbnail, plus a selection highlight toggled by
 * ActiveCheck.
 */
using UnityEngine;

public class UIObjectCharacterTeamSkill : MonoBehaviour
{
	public UITexture textureImage;

	public GameObject objSelected;

	public void SetData(string icon)
	{
		// A null icon leaves the previously shown texture in place.
		if (icon != null)
		{
			this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(icon);
		}
	}

	public void ActiveCheck(bool IsChaeck)
	{
		this.objSelected.SetActive(IsChaeck);
	}
}
