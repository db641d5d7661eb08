/*
 * Displays a fixed character artwork with a localized guide line. OnIn cancels any pending loads
 * and requests the colour and alpha textures, which arrive through LoadImage and LoadImageAlpha.
 * OnOut clears the texture and cancels again, so callbacks that arrive later are dropped.
 */
using UnityEngine;

public class PanelPopupHonor : UIPopupPanel
{
    public GameObject btnClose;
    public UITexture textureHonor;
    public UILabel labelTopText;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);

        MonoSingleton<ResourceManager>.Instance.GetGameCharacter("char_30017_a", LoadImage, LoadImageAlpha);
        labelTopText.text = Localization.Get("PanelPopupHonorGuide_Text");
    }

    protected override void OnOut()
    {
        if (textureHonor != null)
            textureHonor.mainTexture = null;

        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);
    }

    void LoadImage(Object _obj)
    {
        Texture _tex = (Texture)_obj;

        textureHonor.gameObject.SetActive(true);

        // A new material is built on every load and carries the colour texture. LoadImageAlpha
        // writes the alpha texture into whichever material is assigned when it runs.
        Material mat = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
        mat.SetTexture("_MainTex", _tex);
        textureHonor.material = mat;

        // Position and size come from art data keyed by the character id that matches the texture
        // name. If no id matches, the widget keeps its current layout.
        int? charKey = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(_tex.name);

        if (charKey.HasValue)
        {
            int offX, offY, w, h;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(charKey.Value, out offX, out offY, out w, out h);

            textureHonor.transform.localPosition = new Vector3(offX, offY, 0);
            textureHonor.width = w;
            textureHonor.height = h;
        }
    }

    void LoadImageAlpha(Object _obj)
    {
        Texture _tex = (Texture)_obj;

        textureHonor.material.SetTexture("_AlphaTex", _tex);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
    }
}
