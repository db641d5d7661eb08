/*
 * Shows a character reward in mail. values[0] is looked up as a base character whose icon becomes
 * the thumbnail, values[1] is shown as the count, and Clear unloads the thumbnail texture.
 */
using UnityEngine;
using BaseCommon;

public class UIObjectMailRewardSoul : UIObjectMailReward
{
    [SerializeField]
    private UITexture texThumbnail;
    [SerializeField]
    private UILabel labelCount;

    public override void SetData(params int[] values)
    {
        BaseCommon.BaseCharacter chr;
        XtsDataManager.Instance.TryGetBaseCharacter(values[0], out chr);

        // For an unknown id, the thumbnail and count keep their previous contents, but the base
        // class still receives the values.
        if (chr != null)
        {
            texThumbnail.mainTexture = ResourceManager.Instance.GetCharThumbnailDirect(chr.Icon);
            labelCount.text = string.Format("x{0}", values[1]);
        }
        base.SetData(values);
    }

    public override void Clear()
    {
        base.Clear();

        // 메모리 해제
        if (texThumbnail.mainTexture != null)
        {
            Resources.UnloadAsset(texThumbnail.mainTexture);
            texThumbnail.mainTexture = null;
        }
    }
}
