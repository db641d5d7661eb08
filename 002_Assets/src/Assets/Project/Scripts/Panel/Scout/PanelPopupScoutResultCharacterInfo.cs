/*
 * Fills a character card with the name, grade icon, attribute icon and portrait. SetData cancels
 * this card's pending image requests and asks ResourceManager for the colour and alpha textures
 * through the LoadImage and LoadImageAlpha callbacks. LoadImage builds a new ETC+alpha material
 * and, when the character id is known, positions and sizes the texture from its art data.
 * LoadImageAlpha writes into the current material, so it expects LoadImage to have run first.
 */
using UnityEngine;

public class PanelPopupScoutResultCharacterInfo : MonoBehaviour {

    public UILabel labelName;                       //캐릭터 이름
    public UITexture textureImage;                  // 캐릭터 이미지
    public UISprite spriteAttr;                     // 캐릭터 속성 이미지
    public UILabel labelHead;                       //hold 표시
    public UISprite spriteGrade;                    //등급 표시

    public void SetData(AccountGameCharacter scoutCharacter)
    {
        labelName.text = scoutCharacter.CharacterName;
        if (textureImage.gameObject != null)
        {
            // The texture is cleared and earlier requests are cancelled, so a previous character's
            // image cannot land on this card.
            textureImage.mainTexture = null;
            MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
            MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);
            MonoSingleton<ResourceManager>.Instance.GetGameCharacter(scoutCharacter.CharacterAssetImage, LoadImage, LoadImageAlpha);
        }

        spriteGrade.gameObject.SetActive(true);
        // GradeLevel is a raw index into CHAR_GRADE_ICON_NAMES, and MakePixelPerfect resizes the
        // sprite to its native size.
        spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[scoutCharacter.GradeLevel];
        spriteGrade.MakePixelPerfect();

        if (scoutCharacter.Attribute != CommonDefine.AttributeType.None)
        {
            spriteAttr.gameObject.SetActive(true);
            spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(scoutCharacter.Attribute)];
        }
        else
        {
            spriteAttr.gameObject.SetActive(false);
        }
    }

    void LoadImage(Object _obj)
    {

        Texture Image = (Texture)_obj;

        textureImage.gameObject.SetActive(true);

        //알파블랜드 경우
        Material mat = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
        mat.SetTexture("_MainTex", Image);

        textureImage.material = mat;


        // When no character id matches the texture name, the position and size stay as they were.
        int? characterId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(Image.name);
        if (characterId != null)
        {
            int imageLocX, imageLocY, imageWidth, imageHeight;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(characterId.Value, out imageLocX, out imageLocY, out imageWidth, out imageHeight);
            textureImage.transform.localPosition = new Vector3(imageLocX, imageLocY, 0);
            textureImage.width = imageWidth;
            textureImage.height = imageHeight;
        }

    }

    void LoadImageAlpha(Object _obj)
    {

        Texture Image = (Texture)_obj;
        textureImage.material.SetTexture("_AlphaTex", Image);
    }


    void OnClickFunction(GameObject go)
    {

    }

}
