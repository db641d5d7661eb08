/*
 * Shows a skill cut-in for one character out of a set of character sprite slots. Init pairs each
 * character id with the slot at the same index and requests that character's main and alpha
 * textures. The load callbacks find the slot again from the texture's name. PlayCutScene sets the
 * skill name and icon, repositions the slots so the chosen one differs from the rest, and plays
 * the cut-scene clip. The low-device flag is read only in Init, so Init must run first, and with
 * the flag on both methods do nothing.
 */
#region

using UnityEngine;

#endregion

public class InGameCharacterCutScene : MonoBehaviour
{
    public tk2dSpriteFromTexture[] texCharacters;
    public tk2dSpriteFromTexture texCharacter;
    public Animation animationObject;
    public string idleAnimation;
    public string cutSceneAnimation;
    public tk2dSpriteFromTexture textureSkill;
    public tk2dTextMesh labelSkillName;
    public Shader shaderDefault;

    private readonly System.Collections.Generic.Dictionary<int, tk2dSpriteFromTexture> dictCharacters =
        new System.Collections.Generic.Dictionary<int, tk2dSpriteFromTexture>();

    private readonly System.Collections.Generic.List<Transform> listCharacters = new System.Collections.Generic.List<Transform>();

    private bool m_isLowDeviceMode;

    public void Init(AccountGameCharacter[] _list)
    {
        m_isLowDeviceMode = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LowDeviceMode);
        if (m_isLowDeviceMode)
            return;

        dictCharacters.Clear();
        // Slot i serves _list[i], so _list must not be longer than texCharacters. A repeated
        // CharacterId makes Dictionary.Add throw, and an id that was never added throws in
        // PlayCutScene.
        for (int i = 0; i < _list.Length; i++)
        {
            dictCharacters.Add(_list[i].CharacterId, texCharacters[i]);
            listCharacters.Add(texCharacters[i].transform);
            MonoSingleton<ResourceManager>.Instance.GetGameCharacter(_list[i].CharacterAssetImage, LoadImage, LoadImageAlpha);
        }
        PlayAnimation(idleAnimation);
    }

    public void PlayCutScene(AccountGameCharacterSkill skill, int gameCharacterId)
    {
        if (m_isLowDeviceMode)
            return;
        
        AccountGameCharacter characterData;
        Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharId(gameCharacterId, false, out characterData);

        labelSkillName.text = skill.Skill.SkillName;
        labelSkillName.Commit();
        textureSkill.texture = MonoSingleton<ResourceManager>.Instance.GetSkillIconDirect(skill.Skill.SkillIcon);
        textureSkill.ForceBuild();

        // Runs before the chosen slot's sX(0f) so that call is not overwritten; every other slot
        // keeps sX(-100000f).
        AllOffCharacter();

        dictCharacters[gameCharacterId].transform.localPosition = dictCharacters[gameCharacterId].transform.localPosition.sX(0f);
        PlayAnimation(cutSceneAnimation);
        GetComponent<UIPlaySound>().Play();
    }

    private void AllOffCharacter()
    {
        for (int i = 0; i < listCharacters.Count; i++)
        {
            listCharacters[i].localPosition = listCharacters[i].localPosition.sX(-100000f);
        }
    }

    private void LoadImage(Object _obj)
    {
        Texture tLoadedTexture = (_obj as Texture);

        int? charId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(tLoadedTexture.name);
        if (charId != null)
        {
            dictCharacters[charId.Value].texture = tLoadedTexture;
            dictCharacters[charId.Value].ForceBuild();

            int trash1, add_x, imageWidth, imageHeight;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(charId.Value, out trash1, out add_x, out imageWidth, out imageHeight);

            // Offsets above 10 in either direction move the slot to (0, 2, 0); smaller ones leave
            // it where it was.
            if (Mathf.Abs(add_x) > 10)
            {
                dictCharacters[charId.Value].transform.localPosition = new Vector3(0, 2, 0);
            }

            // Sizes the sprite from the art data, not from the pixels: an imageWidth of 512 on a
            // 1024-wide texture gives an x scale of 0.5.
            dictCharacters[charId.Value].Sprite.scale = new Vector3((float)imageWidth / tLoadedTexture.width, (float)imageHeight / tLoadedTexture.height, 1f);

            // One new material is shared by the renderer and by every sprite definition, so
            // LoadImageAlpha can set the alpha on all of them.
            Material newMaterial = new Material(shaderDefault);
            newMaterial.SetTexture("_MainTex", tLoadedTexture);

            int length = dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions.Length;
            dictCharacters[charId.Value].renderer.material = newMaterial;
            for (int i = 0; i < length; i++)
            {
                dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions[i].material = newMaterial;
                dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions[i].materialInst = newMaterial;
            }
        }
    }

    private void LoadImageAlpha(Object _obj)
    {
        Texture tLoadedTexture = (_obj as Texture);

        // Removing "_Alpha" must give the main texture's name, or the lookup will not reach the
        // same slot. The alpha goes on the materials held at this moment, and LoadImage replaces
        // them, so the main texture must load first.
        int? charId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(tLoadedTexture.name.Replace("_Alpha", string.Empty));
        int length = dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions.Length;
        dictCharacters[charId.Value].renderer.material.SetTexture("_AlphaTex", tLoadedTexture);
        for (int idx = 0; idx < length; idx++)
        {
            dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions[idx].material.SetTexture("_AlphaTex", tLoadedTexture);
            dictCharacters[charId.Value].SpriteCollectionData.spriteDefinitions[idx].materialInst.SetTexture("_AlphaTex", tLoadedTexture);
        }
    }

    private void PlayAnimation(string animationName)
    {
        animationObject.Stop();
        animationObject.Play(animationName);
    }
}
