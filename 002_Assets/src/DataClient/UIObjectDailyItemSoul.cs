/*
 * Shows a character-soul daily reward as that character's thumbnail and a count. When it is
 * cleared, it unloads the thumbnail texture it loaded.
 */
using BaseCommon;
using UnityEngine;

public class UIObjectDailyItemSoul : UIObjectDailyItemBase
{
	[SerializeField]
	private UITexture texThumbnail;

	[SerializeField]
	private UILabel labelCount;

	public override void SetData(BaseMonthlyreward data)
	{
		BaseCharacter charData;
		// RewardValue is used as a base character key. If no character is found, the thumbnail and
		// count are left unchanged, but the item is still shown.
		MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(data.RewardValue, out charData);
		if (charData != null)
		{
			this.texThumbnail.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(charData.Icon);
			this.labelCount.text = Localization.Get("NumberMultiply", new object[]
			{
				data.RewardCount
			});
		}
		base.SetData(data);
	}

	public override void Clear()
	{
		base.Clear();
		if (this.texThumbnail.mainTexture != null)
		{
			// The texture is unloaded before the reference is dropped, and only when one is set,
			// so repeated Clear calls are harmless.
			Resources.UnloadAsset(this.texThumbnail.mainTexture);
			this.texThumbnail.mainTexture = null;
		}
	}
}
