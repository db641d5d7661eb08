/*
 * Character stat panel showing star points plus sing, HP and attribute values. SetData shows the
 * values at once. SetStarStatAni keeps the old star point on screen and counts it to the new value
 * over one second through the StatAni coroutine. Where a gauge sprite is assigned, its number and
 * fill use the base stat plus the costume bonus; without one, StatSing, StatHp or AttributeValue
 * is shown.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 단순 능력치 표시 - 장비 림뷰에서만 사용
/// </summary>
public class UIObjectSimpleCharStat : MonoBehaviour 
{
    [SerializeField]
    protected UILabel labelStatStar;
    [SerializeField]
    protected UILabel labelStarPoint;
    [SerializeField]
    protected UILabel labelStatSing;
    [SerializeField]
    protected UILabel labelStatSingNum;
    [SerializeField]
    protected UISprite spriteStatSingGauge;
    [SerializeField]
    protected UILabel labelStatHP;
    [SerializeField]
    protected UILabel labelStatHpNum;
    [SerializeField]
    protected UISprite spriteStatHpGauge;
    [SerializeField]
    protected UILabel labelStatAttr;
    [SerializeField]
    protected UILabel labelAttrNum;
    [SerializeField]
    protected UISprite spriteAttrGauge;

    /// <summary>
    /// Star point currently on screen; StatAni moves it toward m_targetStarPoint.
    /// </summary>
    private int m_currStarPoint;
    private int m_targetStarPoint;

    void Awake()
    {
        labelStatStar.text = Localization.Get("StarValue");
        labelStatSing.text = Localization.Get("StatSing");
        labelStatHP.text   = Localization.Get("StatHP");       
    }

    public virtual int SetStarStatAni(AccountGameCharacter data)
    {
        m_targetStarPoint = data.StarPoint;
        UpdateData(data);

        // StartCoroutine runs StatAni up to its first yield, where the lerp factor is 0, so
        // m_currStarPoint still holds the old value for the comparison below.
        if (m_targetStarPoint != m_currStarPoint)
        {
            StopAni();
            // Started by name so that StopAni can stop it; the string form of StopCoroutine only
            // stops coroutines started the same way.
            StartCoroutine("StatAni");

            // Returns 1 when the star point rises and 2 when it falls. Returns 0 when it is
            // unchanged, and then no animation starts.
            return m_targetStarPoint > m_currStarPoint ? 1 : 2;
        }
        else
        {
            return 0;
        }
    }

    public void StopAni()
    {
        StopCoroutine("StatAni");
    }

    IEnumerator StatAni()
    {
        float _start_value = m_currStarPoint;
        float _end_value = m_targetStarPoint;
        float _start_time = Time.time;

        while (true)
        {
            float _diff = Time.time - _start_time;

            // After one second the exact target is set and shown after the loop, covering a final
            // frame whose lerp fell short of it.
            if (_diff >= 1f)
            {
                m_currStarPoint = m_targetStarPoint;
                break;
            }

            // Linear count over one second: going from 100 to 150, the label shows 125 at 0.5 s.
            // The cast truncates toward zero.
            m_currStarPoint = (int)Mathf.Lerp(_start_value, _end_value, _diff / 1f);

            labelStarPoint.text = Localization.Get("Number", m_currStarPoint);

            yield return null;
        }

        labelStarPoint.text = Localization.Get("Number", m_currStarPoint);
    }

    public virtual void SetData(AccountGameCharacter data)
    {
        m_currStarPoint = data.StarPoint;
        m_targetStarPoint = m_currStarPoint;

        UpdateData(data);
    }

    private void UpdateData(AccountGameCharacter data)
    {
        labelStarPoint.text = Localization.Get("Number", m_currStarPoint);
        
        if(spriteStatSingGauge != null)
        {
            int sing = data.GetBaseStat(CommonDefine.AddEquipType.Sing);
            sing += data.GetAddedStat(CommonDefine.AddEquipType.Sing, CommonDefine.StatEffType.Costume);

            // GetStatSing01 turns the summed stat into the gauge's fill amount.
            spriteStatSingGauge.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatSing01(sing);
            labelStatSingNum.text = Localization.Get("Number", sing);
        }
        else
        {
            labelStatSingNum.text = Localization.Get("Number", data.StatSing);
        }

        if(spriteStatHpGauge != null)
        {
            int hp = data.GetBaseStat(CommonDefine.AddEquipType.HP);
            hp += data.GetAddedStat(CommonDefine.AddEquipType.HP, CommonDefine.StatEffType.Costume);

            spriteStatHpGauge.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatHp01(hp);
            labelStatHpNum.text = Localization.Get("Number", hp);
        }
        else
        {
            labelStatHpNum.text = Localization.Get("Number", data.StatHp);
        }


        if (labelStatAttr != null)
        {
            // A character whose attribute is None has its attribute heading hidden.
            if (data.Attribute != CommonDefine.GameCharacterAttributeType.None)
            {
                labelStatAttr.gameObject.SetActive(true);

                // The label key is taken from ATTRIB_NAME at the attribute's image index.
                labelStatAttr.text = Localization.Get(CommonDefine.ATTRIB_NAME[CommonDefine.GetAttributeImageIndex(data.Attribute)]);

                if (spriteAttrGauge != null)
                {
                    spriteAttrGauge.gameObject.SetActive(true);

                    int attr_stat = data.GetBaseStat(data.Attribute);
                    attr_stat += data.GetAddedStat(data.Attribute, CommonDefine.StatEffType.Costume);

                    spriteAttrGauge.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetAttrValue01(data.Attribute, attr_stat);
                    labelAttrNum.text = Localization.Get("Number", attr_stat);
                }
                else
                {
                    labelAttrNum.text = Localization.Get("Number", data.AttributeValue);
                }
            }
            else
            {
                labelStatAttr.gameObject.SetActive(false);
            }
        }
    }
}
