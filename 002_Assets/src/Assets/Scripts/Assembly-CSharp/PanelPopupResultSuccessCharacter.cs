/*
 * Fills one character slot on the success screen with its thumbnail, level, grade, attribute,
 * score and experience gain. Characters at max level show a fixed label and are marked done at
 * once. Other characters run ExpAnimation, which fills the gauge from the before value to the
 * after value, wrapping once per level gained. IsGetExpAni reports when that has finished, and the
 * success panel checks it before opening the stage report.
 */
using BaseCommon;
using System;
using System.Collections;
using UnityEngine;
public class PanelPopupResultSuccessCharacter : MonoBehaviour
{
    public UITexture textureImage;
    public UILabel labelLevel;
    public UILabel labelInchant;
    public UISprite spriteGrade;
    public UISprite spriteGradeBack;
    public UISprite spriteAttr;
    public UISprite spriteExpGauge;
    public UILabel labelExp;
    public UILabel labelExpper;
    public GameObject levelUpObject;
    public GameObject objRecommend;
    public Shader shaderGray;
    public UILabel labelCharacterScore;
    public Animation aniExp;
    public Animation anilevelUp;
    /// <summary>
    /// Seconds to wait before the gauge starts moving.
    /// </summary>
    public float expGaugeAnimationStartTime = 2f;
    /// <summary>
    /// Seconds the gauge takes to go from the before value to the after value.
    /// </summary>
    public float expGaugeAnimationTime = 1.3f;
    /// <summary>
    /// Set when the gauge has reached its final value, or straight away for max-level characters.
    /// </summary>
    private bool m_IsExpAni;
    public void SetData(AccountGameCharacter before, AccountGameCharacter after, int characterScore, bool isDie, int gainExp)
    {
        if (this.textureImage != null)
        {
            this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(after.BaseCharacterData.Icon);
        }
        if (isDie)
        {
            if (this.shaderGray != null)
            {
                // A dead character's thumbnail is drawn with the gray shader when one is assigned.
                this.textureImage.shader = this.shaderGray;
            }
        }
        else
        {
            this.textureImage.gameObject.SetActive(true);
        }
        if (this.labelLevel != null)
        {
            this.labelLevel.text = Localization.Get("NumberLevel", new object[]
            {
                after.Level
            });
        }
        if (after.IsActive)
        {
            if (this.spriteGrade != null)
            {
                this.spriteGrade.gameObject.SetActive(true);
                this.spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[after.GradeLevel];
                this.spriteGrade.MakePixelPerfect();
            }
            if (this.spriteGradeBack != null)
            {
                this.spriteGradeBack.gameObject.SetActive(true);
                this.spriteGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[after.GradeMaxLevel];
                this.spriteGradeBack.MakePixelPerfect();
            }
            if (this.spriteAttr != null)
            {
                if (after.Attribute != RCommon.eCharacterType.NONE)
                {
                    this.spriteAttr.gameObject.SetActive(true);
                    this.spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(after.Attribute)];
                }
                else
                {
                    this.spriteAttr.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (this.spriteGrade != null)
            {
                this.spriteGrade.gameObject.SetActive(false);
            }
            if (this.spriteGradeBack != null)
            {
                this.spriteGradeBack.gameObject.SetActive(false);
            }
            if (this.spriteAttr != null)
            {
                this.spriteAttr.gameObject.SetActive(false);
            }
        }
        if (this.levelUpObject != null)
        {
            // The level-up marker shows only when the level rose during the stage.
            this.levelUpObject.SetActive(before.Level < after.Level);
        }
        if (this.labelExp != null)
        {
            int num = after.TotalExp - before.TotalExp;
            // If the character was or is at max level, the label switches to the max-level text
            // and no animation runs.
            if (after.MaxLevel == after.Level || before.MaxLevel == before.Level)
            {
                if (this.labelExpper != null)
                {
                    this.labelExpper.text = Localization.Get("NumberPercent00", new object[]
                    {
                        after.Exp01 * 100f
                    });
                }
                this.labelExp.text = Localization.Get("PanelPopupResultSuccessCharacter_MaxLevel");
                this.m_IsExpAni = true;
            }
            else
            {
                if (num == 0)
                {
                    // When this character's own gain is zero, the largest gain from the panel is
                    // shown instead, and after.TotalExp on the caller's object is overwritten to
                    // match.
                    num = gainExp;
                    after.TotalExp = before.TotalExp + gainExp;
                }
                this.labelExp.text = Localization.Get("PanelPopupResultSuccessCharacter_Exp", new object[]
                {
                    num
                });
                if (this.aniExp != null)
                {
                    // Clips are kept from auto-playing so the coroutine controls the timing.
                    this.aniExp.playAutomatically = false;
                }
                if (this.anilevelUp != null)
                {
                    this.anilevelUp.playAutomatically = false;
                }
                base.StartCoroutine(this.ExpAnimation(before, after));
            }
        }
        if (this.objRecommend != null)
        {
            this.objRecommend.SetActive(after.IsRecommend);
        }
        if (this.labelCharacterScore != null)
        {
            this.labelCharacterScore.text = Localization.Get("Number", new object[]
            {
                characterScore
            });
        }
    }
    private IEnumerator ExpAnimation(AccountGameCharacter before, AccountGameCharacter after)
    {
        this.spriteExpGauge.fillAmount = before.Exp01;
        float startGauge01 = before.Exp01;
        float endGauge01 = after.Exp01;
        if (this.labelExpper != null)
        {
            this.labelExpper.text = Localization.Get("NumberPercent00", new object[]
            {
                before.Exp01 * 100f
            });
        }
        // The level difference is added so the gauge wraps once per level. For example, 0.6 at
        // level 3 to 0.2 at level 4 gives a target of 1.2.
        endGauge01 += (float)(after.Level - before.Level);
        yield return new WaitForSeconds(this.expGaugeAnimationStartTime);
        float startTime = TimeHelper.time;
        while (true)
        {
            float curTime = TimeHelper.time;
            // Elapsed fraction of the animation, from 0 up to just under 1; the loop exits once it
            // reaches 1.
            float delta01 = (curTime - startTime) / this.expGaugeAnimationTime;
            if (delta01 >= 1f)
            {
                break;
            }
            float gauge01 = (endGauge01 - startGauge01) * delta01 + startGauge01;
            // Continuing the example, a fraction of 0.75 gives 1.05, which shows as 0.05 after the
            // modulo, just past the wrap.
            this.spriteExpGauge.fillAmount = gauge01 % 1f;
            if (this.labelExpper != null)
            {
                this.labelExpper.text = Localization.Get("NumberPercent00", new object[]
                {
                    this.spriteExpGauge.fillAmount * 100f
                });
            }
            yield return null;
        }
        // The gauge ends on the exact after value, regardless of where the last frame landed.
        this.spriteExpGauge.fillAmount = after.Exp01;
        if (this.labelExpper != null)
        {
            this.labelExpper.text = Localization.Get("NumberPercent00", new object[]
            {
                after.Exp01 * 100f
            });
        }
        this.m_IsExpAni = true;
    }
    public bool IsGetExpAni
    {
        get
        {
            return this.m_IsExpAni;
        }
    }
}
