/*
 * Fills the stage detail area of the campaign stage popup. SetData takes the music group key,
 * stage key and act type and reads the stage table for the description, mission list, attribute
 * icon and effect text. It then reads the song for GlobalData's current song difficulty for the
 * cover, title and singer, and shows the account high score for that group and act type. The album
 * texture is reloaded only when the cover changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupCampaignStageInfoInfo : MonoBehaviour
{
    public UITexture textureAlbumImage;
    public UILabel labelSongName;
    public UILabel labelSingerName;
    public UILabel labelStage;
    public UILabel labelHighScore;
    public UILabel[] labelMission1;
    public UILabel labelPatten;
    public UILabel labelPattenStageName;
	public UISprite spriteAttr;

    public UISprite spriteEasy;
    public UISprite spriteNormal;
    public UISprite spriteHard;
    public UISprite spritePro;

    public Action<int> eventDifficult;

    private int m_musicGroupKey;
    private int m_StageKey;
    private CommonDefine.CampaignActType m_CampaignActType;

    private BaseCommon.BaseStage m_baseStage;
    private XtsDataManager.MusicInfo m_musicInfo;

    public void SetData(int musicKey, int stageKey, CommonDefine.CampaignActType difficult)
    {
        m_musicGroupKey = musicKey;
        m_StageKey = stageKey;
        m_CampaignActType = difficult;
        if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage))
        {
            labelStage.text = m_baseStage.StageDescDetail;

            List<BaseCommon.BaseStage_Clear_Condition> listStageCondition = MonoSingleton<XtsDataManager>.Instance.GetStageClearCondition(m_baseStage.SubClearConditionGroupKey);
            // Each label gets the condition at its index or is hidden. For example, with 3 labels
            // and 2 conditions, labels 0 and 1 show text and label 2 is hidden.
            for(int i = 0; i < labelMission1.Length; ++i)
            {
                if(listStageCondition.Count <= i)
                {
                    labelMission1[i].gameObject.SetActive(false);
                    continue;
                }
                labelMission1[i].gameObject.SetActive(true);
                // The condition description is used as the format string, with ClearConditionNum
                // filling its placeholder.
                labelMission1[i].text = string.Format(listStageCondition[i].ClearConditionDesc, listStageCondition[i].ClearConditionNum);
            }

            // The stage's AttribId is cast to AddEquipType and mapped to an index into
            // ATTRIB_ICON_NAMES to pick the icon sprite.
            spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)m_baseStage.AttribId)];

            BaseCommon.BaseStage_Effect_Condition effectConditionData = MonoSingleton<XtsDataManager>.Instance.GetStageEffectCondition(m_baseStage.ClientEffectId);
            if(effectConditionData != null)
            {
                labelPatten.text = effectConditionData.EffectConditionDesc;
            }
            else
            {
                labelPatten.text = Localization.Get("PanelPopupCampaignStageInfo_NoPattern");
                labelPatten.text = string.Empty;
            }
        }

        labelPattenStageName.text = m_baseStage.StageTypeDesc;

        // The song is chosen by GlobalData.SongDifficult, not by the act type passed in.
        if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out m_musicInfo))
        {
            SetAlbumImage(m_musicInfo.strMusicCoverAsset);
            labelSongName.text = m_musicInfo.strMusicName;
            labelSingerName.text = m_musicInfo.strMusicSinger;
        }

        // The high score is keyed by the music group key from the song info together with the act
        // type, and is written only when song info is held.
        if(m_musicInfo != null)
        {
            int highScore = Singleton<AccountMusicManager>.Instance.GetHighScore(m_musicInfo.iMusicGroupKey, m_CampaignActType);
            labelHighScore.text = Localization.Get("Number", highScore);
        }
    }

    private void SetAlbumImage(string file)
    {
        // When the current texture's name already matches the requested file, the load is skipped.
        if(textureAlbumImage.mainTexture != null && textureAlbumImage.mainTexture.name == file)
        {
            return;
        }

        if(textureAlbumImage.mainTexture != null)
        {
            textureAlbumImage.mainTexture = null;
        }

        // The new cover is fetched from ResourceManager after any previous texture is cleared.
        textureAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(file);
    }
}
