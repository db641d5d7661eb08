/*
 * Shows a character image on a UITexture by asking the resource manager for a main texture and an
 * alpha texture, each delivered to its own callback. The public LoadImage hides the widget and
 * cancels any callbacks still pending before it starts a new request. The main-texture callback
 * builds a new material, shows the widget, and applies per-character position and size when the
 * texture name maps to a table id. The alpha callback writes into whatever material the widget
 * holds when it runs.
 */
using UnityEngine;

public class UIObjectImageFromAsset : MonoBehaviour
{
    [SerializeField] private UITexture texImage;

    public void LoadImage(string asset_name)
    {
        // A request is skipped when the texture shown already carries the requested asset name.
        if (texImage.mainTexture != null &&
            texImage.mainTexture.name == asset_name)
            return;

        // The widget stays hidden until the main-texture callback turns it back on.
        texImage.gameObject.SetActive(false);
        // Cancelling both pending callbacks first keeps a slower earlier request from landing
        // after this one.
        Clear();
        
        MonoSingleton<ResourceManager>.Instance.GetGameCharacter(asset_name, LoadImage, LoadImageAlpha);
    }

    private void LoadImage(UnityEngine.Object _obj)
    {
        Texture tex = _obj as Texture;
        texImage.gameObject.SetActive(true);
        
        Material material = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));

        material.SetTexture("_MainTex", tex);

        texImage.material = material;

        // A null id leaves the widget at its current position and size.
        var tableId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(tex.name);
        if (tableId != null)
        {
            int nXPosition, nYPosition, nWidth, nHeight;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(tableId.Value, out nXPosition, out nYPosition, out nWidth, out nHeight);
            texImage.transform.localPosition = new Vector3(nXPosition, nYPosition);
            texImage.width = nWidth;
            texImage.height = nHeight;
        }
    }

    private void LoadImageAlpha(UnityEngine.Object _obj)
    {
        Texture tex = _obj as Texture;
        // Adds the alpha channel as a second texture on the material the widget holds at this
        // moment.
        texImage.material.SetTexture("_AlphaTex", tex);
    }

    public void Clear()
    {
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);

        texImage.mainTexture = null;
    }
}
