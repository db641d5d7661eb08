/*
 * Shows a daily-reward popup: SetData fills the reward slots from table data for a reward type and
 * month, and requests the art of a character listed among the rewards. When the panel opens,
 * LoadData marks each slot as already gained, gainable now or not yet gained, based on the stored
 * current step. Character art arrives asynchronously in two callbacks: LoadImage builds the
 * material and sizes the texture, then LoadImageAlpha adds the alpha texture. OnOut cancels
 * pending loads and clears the slots.
 */
using UnityEngine;

public class PanelPopupDailyReward : UIPopupPanel
{
    public enum GainType
    {
        Gained,
        Gain,
        NotGained,
    }

    public enum RewardType
    {
        None,
        Month,
        Continuous,
        quiescence,
    }

    [SerializeField] GameObject btnOk = null;
    [SerializeField] UIObjectDailyReward[] rewards = null;
    [SerializeField] UITexture texChar = null;
    [SerializeField] UILabel labelHead = null;
    [SerializeField] UILabel labelData1 = null;
    [SerializeField] UILabel labelData2 = null;

    /// <summary>
    /// Current reward step, 1-based, matching slot index + 1.
    /// </summary>
    int m_currStep = 0;
    bool m_isRewardActive = false;

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        // LoadData reads values stored by SetData, so SetData has to run before the panel is
        // shown.
        LoadData();
    }

    protected override void OnOut()
    {
        base.OnOut();

        if (texChar != null)
        {
            texChar.mainTexture = null;
        }
        // Pending loads are cancelled so a late callback cannot set a texture on the closed panel.
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);

        for (int i = 0, n = rewards.Length; i < n; i++)
        {
            rewards[i].Clear();
        }
    }

    public void SetData(RewardType type, int monthly_type, int curr_step, bool isRewardActive)
    {
        m_currStep = curr_step;
        m_isRewardActive = isRewardActive;

        // Types other than Month and quiescence leave the three labels with their previous text.
        switch (type)
        {
            case RewardType.Month:
                labelHead.text = Localization.Get("PanelPopupDailyRewardFirst_Head1");
                labelData1.text = Localization.Get("PanelPopupDailyRewardFirst_Data1");
                labelData2.text = Localization.Get("PanelPopupDailyRewardFirst_Data2");
                break;
            case RewardType.quiescence:
                labelHead.text = Localization.Get("PanelPopupDailyRewardFirst_Head2");
                labelData1.text = Localization.Get("PanelPopupDailyRewardFirst_Data1");
                labelData2.text = Localization.Get("PanelPopupDailyRewardFirst_Data2");
                break;
        }

        var dailyRewards = MonoSingleton<XtsDataManager>.Instance.GetDailyRewards((int)type, monthly_type);
        // Slot i shows reward i, numbered from 1. Slots beyond the table's length are cleared.
        for (int i = 0, n = rewards.Length; i < n; i++)
        {
            if (i < dailyRewards.Length)
            {
                rewards[i].SetData(i + 1, dailyRewards[i]);
            }
            else
            {
                rewards[i].Clear();
            }
        }

        int charKey = 0;
        // Searches from the end, so the last reward whose RewardType is 7 gives charKey. If there
        // is none, charKey stays 0.
        for (int i = dailyRewards.Length - 1; i >= 0; i--)
        {
            if (dailyRewards[i].RewardType == 7)
            {
                charKey = dailyRewards[i].RewardValue;
                break;
            }
        }

        if (texChar != null)
        {
            // Hidden here and shown again only when LoadImage delivers a texture.
            texChar.gameObject.SetActive(false);

            BaseCommon.BaseCharacter baseChar;
            MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(charKey, out baseChar);
            if (baseChar != null)
            {
                texChar.mainTexture = null;
                // Earlier callbacks are cancelled so a previous request cannot overwrite this
                // character's art.
                MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
                MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);
                MonoSingleton<ResourceManager>.Instance.GetGameCharacter(baseChar.Asset, LoadImage, LoadImageAlpha);
            }
        }
    }

    void LoadImage(Object _obj)
    {
        Texture tex = _obj as Texture;
        texChar.gameObject.SetActive(true);

        // A new material is built on each load. LoadImageAlpha later adds its alpha texture to it.
        Material mat = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
        mat.SetTexture("_MainTex", tex);
        texChar.material = mat;

        // Position and size change only when the texture name maps to a character id. Otherwise
        // the previous layout stays.
        int? charId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(tex.name);
        if (charId.HasValue)
        {
            int posX, posY, width, height;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(charId.Value, out posX, out posY, out width, out height);
            texChar.transform.localPosition = new Vector3(posX, posY, 0f);
            texChar.width = width;
            texChar.height = height;
        }
    }

    void LoadImageAlpha(Object _obj)
    {
        Texture tex = _obj as Texture;
        // Writes into the material that LoadImage assigned, so it relies on LoadImage having run
        // first.
        texChar.material.SetTexture("_AlphaTex", tex);
    }

    void LoadData()
    {
        for (int i = 0, n = rewards.Length; i < n; i++)
        {
            GainType gainType;
            int step = i + 1;
            // With m_currStep 3, slots 1–2 are Gained, slot 3 is Gain and slots 4 and up are
            // NotGained.
            if (step == m_currStep)
            {
                gainType = GainType.Gain;
            }
            else if (step < m_currStep)
            {
                gainType = GainType.Gained;
            }
            else
            {
                gainType = GainType.NotGained;
            }
            rewards[i].SetGained(gainType, m_isRewardActive);
        }
    }

    void OnClickFunction(GameObject obj)
    {
        if (obj == btnOk)
        {
            Out();
        }
    }
}
