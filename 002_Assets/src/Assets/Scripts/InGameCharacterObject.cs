/*
 * Drives one character's portrait during play. Play reads the low-device flag and requests the
 * character's main and alpha textures. It then sets up scale, level, attribute and grade displays
 * before playing the intro clip. The texture callbacks activate and size the sprite and give it a
 * new material, which the alpha callback then extends. Game events call SingerStart, AddScore,
 * SingerStop, Heal, Miss, PlaySkillEffect and Move to play clips and effects; all of these return
 * at once when the flag set by Play is on. m_isDie, latched by Die once hp reaches zero,
 * suppresses later miss clips and colour resets.
 */
using System.Collections;
using UnityEngine;

public class InGameCharacterObject : MonoBehaviourObject
{
    public const float badHp = 0.2f;
    public tk2dSpriteFromTexture texCharacter;
    public Renderer rendererCharacter;
    public string anim_intro = "Character_Intro"; // 다시 등장할때
    public string anim_miss = "CharacterMiss"; // 미스날때
    public string anim_sizeup = "Character_Expand"; // 싱어가 노래 시작한때
    public string anim_sizedown = "Character_Decrease"; // 싱어가 노래 끝났을때
    public string anim_die = "CharacterGrayStyle"; // HP 없을때
    public tk2dTextMesh levelTextMesh;
    public Animation animationObject;
    public tk2dTextMesh scoreTextMesh;
    public Animation scoreAnimationObject;
    public string scoreAddAnimation;
    public string scoreEndAnimation;
    public string scoreCriticalAnimation;
    public tk2dSprite spriteNoteAttr;
    /// <summary>
    /// Copied into beatScale.scaleSize by each Play.
    /// </summary>
    public float scaleSize;
    public CharacterScaling beatScale;
    /// <summary>
    /// Scale given by Play to characters whose IsSDCharacter is false; characters with it true keep
    /// a scale of 1.
    /// </summary>
    public float sdScaleSize = 0.8f;
    /// <summary>
    /// Y offset given to tUI for characters whose IsSDCharacter is true; the others get 0.
    /// </summary>
    public float sdSizeUIDownYvalue;
    public Transform tUI;
    public tk2dSprite spriteGrade;
    public tk2dSprite spriteLevel;
    public Transform tLevel;

    // 스킬 이펙트
    public UIObjectSkillEffect rateSkillEffect;
    public UIObjectPassiveSkill passiveSkillEffect;

    // 추천셀 하이라이트 이펙트
    public GameObject goRecommendEffect;

    // 속성표시 이펙트
    public tk2dSprite sprAttriEffect;
    public GameObject goAttriEffect;

    public Shader shaderDeath;
    public Shader shaderDefault;

    /// <summary>
    /// Set only in Play, so until Play runs it stays false and the event methods are not skipped.
    /// </summary>
    private bool m_isLowDeviceMode;

    private int m_gameCharacterId;
    /// <summary>
    /// Running total shown by AddScore; it is reset only by SingerStart and shown once more by
    /// SingerStop.
    /// </summary>
    private int m_addScore;
    /// <summary>
    /// Latched true by Die and never cleared in this class.
    /// </summary>
    private bool m_isDie;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void Play(AccountGameCharacter char_data)
    {
        m_isLowDeviceMode = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LowDeviceMode);
        if (m_isLowDeviceMode)
            return;
        
        // An SD character gets scale 1 and the tUI offset; any other gets sdScaleSize and no
        // offset.
        float scale = char_data.IsSDCharacter ? 1 : (sdScaleSize);
        float y = char_data.IsSDCharacter ? sdSizeUIDownYvalue : 0;

        m_gameCharacterId = char_data.CharacterId;

        CommonDefine.AddEquipType charAttr = CommonDefine.AddEquipType.None;

        // The sprite stays hidden until LoadImage activates it, so nothing is drawn while the new
        // texture loads.
        texCharacter.gameObject.SetActive(false);

        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);
        MonoSingleton<ResourceManager>.Instance.GetGameCharacter(char_data.CharacterAssetImage, LoadImage, LoadImageAlpha);

        levelTextMesh.text = char_data.Level.ToString();

        charAttr = char_data.Attribute;

        texCharacter.transform.localScale = Vector3.one * scale;
        tUI.localPosition = Vector3.up * y;
        beatScale.scaleSize = scaleSize;

        PlayAnimation(anim_intro);

        // The score text stays hidden until the first PlayScoreAnimation.
        scoreTextMesh.gameObject.SetActive(false);

        // A character with no attribute hides the small attribute icon; any other shows the icon
        // picked by GetAttributeImageIndex.
        if (charAttr != CommonDefine.AddEquipType.None)
        {
            int attrIdx = CommonDefine.GetAttributeImageIndex(charAttr);
            spriteNoteAttr.SetSprite(spriteNoteAttr.GetSpriteIdByName(CommonDefine.ATTRIB_SMALL_ICON_NAMES[attrIdx]));
            spriteNoteAttr.gameObject.SetActive(true);
        }
        else
        {
            spriteNoteAttr.gameObject.SetActive(false);
        }

        // 노트툴팁용
        spriteGrade.gameObject.SetActive(true);
        // GradeLevel indexes CHAR_GRADE_ICON_NAMES directly, so it must lie inside that array's
        // range.
        spriteGrade.SetSprite(CommonDefine.CHAR_GRADE_ICON_NAMES[char_data.GradeLevel]);
        spriteLevel.gameObject.SetActive(true);
        // Integer division picks one icon per ten levels, capped at 10: level 9 gives IconLV1,
        // level 25 gives IconLV3, and level 95 or above gives IconLV10.
        spriteLevel.SetSprite("IconLV" + Mathf.Min(10, char_data.Level / 10 + 1));
        // The level display moves right by 0.25 for each grade below 4: grade 4 gives x = -2 and
        // grade 0 gives x = -1.
        tLevel.localPosition = new Vector3(-2 + (4 - char_data.GradeLevel) * 0.25f, 0, -10f);
    }

    private void LoadImage(Object _obj)
    {
        Texture tLoadedTexture = (_obj as Texture);
        // Activated before the id lookup, so the texture shows even when GetCharacterId returns
        // null. In that case the sizing and material steps below are skipped.
        texCharacter.gameObject.SetActive(true);
        texCharacter.texture = tLoadedTexture;
        texCharacter.ForceBuild();

        int? charId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(tLoadedTexture.name);
        if (charId != null)
        {
            int trash1, add_x, imageWidth, imageHeight;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(charId.Value, out trash1, out add_x, out imageWidth, out imageHeight);

            // Offsets above 10 in either direction move the sprite to (0, -2, 0); smaller ones
            // keep its position.
            if (Mathf.Abs(add_x) > 10)
            {
                texCharacter.transform.localPosition = new Vector3(0, -2, 0);
            }

            // Sizes the sprite from the art data whatever the texture's pixel size: an imageHeight
            // of 600 on a 1200-high texture gives a y scale of 0.5.
            texCharacter.Sprite.scale = new Vector3((float)imageWidth/tLoadedTexture.width, (float)imageHeight/tLoadedTexture.height, 1f);

            // One new material is shared by the renderer and by every sprite definition's material
            // and materialInst, which LoadImageAlpha relies on.
            Material newMaterial = new Material(shaderDefault);
            newMaterial.SetTexture("_MainTex", tLoadedTexture);

            int length = texCharacter.SpriteCollectionData.spriteDefinitions.Length;
            texCharacter.renderer.material = newMaterial;
            for (int i = 0; i < length; i++)
            {
                texCharacter.SpriteCollectionData.spriteDefinitions[i].material = newMaterial;
                texCharacter.SpriteCollectionData.spriteDefinitions[i].materialInst = newMaterial;
            }
        }
    }

    private void LoadImageAlpha(Object _obj)
    {
        // Adds the alpha to whatever materials the renderer and definitions hold at this time.
        // LoadImage replaces those materials, so the main texture must arrive first for the alpha
        // to stay applied.
        Texture tAlphaTexture = (_obj as Texture);
        int length = texCharacter.SpriteCollectionData.spriteDefinitions.Length;
        texCharacter.renderer.material.SetTexture("_AlphaTex", tAlphaTexture);
        for (int i = 0; i < length; i++)
        {
            texCharacter.SpriteCollectionData.spriteDefinitions[i].material.SetTexture("_AlphaTex", tAlphaTexture);
            texCharacter.SpriteCollectionData.spriteDefinitions[i].materialInst.SetTexture("_AlphaTex", tAlphaTexture);
        }
    }

    public void RecommendEffectOn()
    {
        // Deactivating before activating runs the effect's enable step again, so it restarts even
        // when it is already active.
        goRecommendEffect.SetActive(false);
        goRecommendEffect.SetActive(true);
    }

    public void AttriEffectOn(CommonDefine.AddEquipType attri)
    {
        // The full-size attribute icon is looked up through spriteNoteAttr's collection but set on
        // sprAttriEffect, so both sprites need a collection that holds that name.
        sprAttriEffect.SetSprite(spriteNoteAttr.GetSpriteIdByName(CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(attri)]));
        goAttriEffect.animation.Play("IngameAttrNoti");
    }

    #region 노트

    /// <summary>
    /// Each frame, enables beat scaling only while no clip on animationObject is playing, so the
    /// two never move the character at once. After Die it disables beat scaling and ends.
    /// </summary>
    private IEnumerator charScale()
    {
        while (true)
        {
            yield return null;
            if (m_isDie)
            {
                beatScale.enabled = false;
                yield break;
            }

            if (!animationObject.isPlaying)
            {
                beatScale.enabled = true;
            }
            else
            {
                beatScale.enabled = false;
            }
        }
    }

    #endregion

    public int GameCharacterID
    {
        get { return m_gameCharacterId; }
    }

    #region 싱어이벤트

    public void SingerStart()
    {
        if(m_isLowDeviceMode)
            return;
        
        // Starts a fresh total for this singer window.
        m_addScore = 0;
        PlayAnimation(anim_sizeup);
    }

    public void SingerStop()
    {
        if (m_isLowDeviceMode)
            return;
        
        PlayAnimation(anim_sizedown);
        // The end animation shows only if AddScore added something since SingerStart.
        if (m_addScore > 0)
        {
            PlayScoreAnimation(m_addScore, CommonDefine.AddEquipType.None, true, false);
        }
    }

    #endregion

    #region 점수보너스

    public void AddScore(int score, CommonDefine.AddEquipType noteAttr, bool is_critical)
    {
        if (m_isLowDeviceMode)
            return;
        
        // The text shows the running total, not the single score: adding 100 and then 50 displays
        // 150 the second time.
        m_addScore += score;
        PlayScoreAnimation(m_addScore, noteAttr, false, is_critical);
    }

    #endregion

    #region 체력회복보너스

    public void Heal(InGamePlayer.EventHeal evt)
    {
        if (m_isLowDeviceMode)
            return;
        
        rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Green, false);
    }

    #endregion

    public void Miss(float damage, float hp01)
    {
        if (m_isLowDeviceMode)
            return;
        
        // A dead character keeps its dying clip instead of switching to the miss clip.
        if (!m_isDie)
            PlayAnimation(anim_miss);
        // Only an hp01 of exactly zero leads to Die, and Die ignores repeat calls.
        if (hp01 == 0f)
            Die();
    }

    public void PlaySkillEffect(AccountGameCharacterSkill skill)
    {
        if (m_isLowDeviceMode)
            return;
        
        // The effect is chosen from the skill's own SkillEffect type.
        PlaySkillEffect(skill, skill.SkillEffect);
    }

    public void StopSkillEffect(AccountGameCharacterSkill skill)
    {
    }

    #region 애니메이션 보조

    public void Move(Vector3 position, float time)
    {
        if (m_isLowDeviceMode)
            return;
        
        TweenPosition tp = TweenPosition.Begin(_gameObject, time, position, true);
        tp.method = UITweener.Method.EaseInOut;
    }

    private void PlayScoreAnimation(int score, CommonDefine.AddEquipType noteAttr, bool isEnd, bool isCritical)
    {
        if (m_isLowDeviceMode)
            return;
        
        scoreTextMesh.gameObject.SetActive(true);

        scoreTextMesh.text = Localization.Get("NumberPlus", score);
        // Stopping first restarts the chosen clip. The end clip takes priority over the critical
        // clip, which takes priority over the normal add clip.
        scoreAnimationObject.Stop();
        scoreAnimationObject.Play(isEnd ? scoreEndAnimation : isCritical ? scoreCriticalAnimation : scoreAddAnimation);
    }

    private void PlayAnimation(string animationName)
    {
        if (m_isLowDeviceMode)
            return;
        
        // Resets the tint to white before each clip unless the character is dead, so a dead
        // character keeps its colour; the Sprite check skips the reset when no sprite exists yet.
        if (texCharacter.Sprite && !m_isDie)
            texCharacter.Sprite.color = Color.white;
        animationObject.Play(animationName);
    }

    private void PlaySkillEffect(AccountGameCharacterSkill skill, CommonDefine.SkillType skillType)
    {
        if (m_isLowDeviceMode)
            return;
        // For each type that shows something, an SkillEffectApplyType of 2 plays the passive
        // effect with the skill. Any other value plays the rate effect in that type's colour, with
        // ApplyTime above zero as its second argument. Types listed with only a break, and types
        // not listed at all, play nothing.
        switch (skillType)
        {
            case CommonDefine.SkillType.ExpUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Orange, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.HpUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Green, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.JudgmentTimeUp:
                break;

            case CommonDefine.SkillType.PlayTimeUp:
                break;

            case CommonDefine.SkillType.ComboPoten:
                break;

            case CommonDefine.SkillType.MissToGood:
                break;

            case CommonDefine.SkillType.FirstRevival:
                break;


            case CommonDefine.SkillType.GoodToPerfectCount:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Pink, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.AttriScoreUp:
                break;

            case CommonDefine.SkillType.HeartScoreUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Red, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PassMiss:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Purple, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PassDamage:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Purple, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PassIngameEffect:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Pink, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.LongScoreUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Red, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PotenScoreUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Yellow, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PotenRateUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Yellow, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.SingerUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Red, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.ComboMissionReduce:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Blue, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.MissMissionReduce:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Blue, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.PerfectMissionReduce:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Blue, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.StartScore:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Red, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.GoldGainUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Orange, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.UserExpUp:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Orange, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.HpRecoveryPlus:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                // Unlike the other cases, the green rate effect plays here for every apply type,
                // after the passive effect when the type is 2.
                rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Green, skill.ApplyTime > 0f);
                break;

            case CommonDefine.SkillType.HpRecoveryRate:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Green, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.AutoInputRate:
            // AutoInputRate and GoodToPerfect share this case and the pink colour.
            case CommonDefine.SkillType.GoodToPerfect:
                if (skill.SkillEffectApplyType == 2)
                {
                    passiveSkillEffect.PlaySkillEffect(skill);
                }
                else
                {
                    rateSkillEffect.PlaySkillEffect(CommonDefine.SkillColorType.Pink, skill.ApplyTime > 0f);
                }
                break;

            case CommonDefine.SkillType.AddScore:
                break;
        }
    }

    #endregion

    private void Die()
    {
        if (m_isDie)
            return;

        // Set before the low-device check, so the dead flag holds even when nothing is shown.
        m_isDie = true;
        if (m_isLowDeviceMode)
            return;

        // The renderer's material takes the death shader; PlayAnimation then leaves the colour
        // alone because m_isDie is already true.
        rendererCharacter.material.shader = shaderDeath;
        PlayAnimation(anim_die);
    }
}
