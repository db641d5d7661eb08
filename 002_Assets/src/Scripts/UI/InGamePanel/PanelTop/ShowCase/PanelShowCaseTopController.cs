/*
 * Top bar for showcase play. It forwards setup and score updates to its star and gauge panels, and
 * on each album-view event it decides whether to show the album popup before the game moves to the
 * PassiveSkillOn state.
 */
using UnityEngine;
using System.Collections;

public class PanelShowCaseTopController : PanelTopController
{
    public PanelGameTopStar m_panelStar;
    public PanelSingleRankingTopThumbnail m_panelThumbnail;
    public PanelGaugeController m_panelGauge;
    public PanelAlbumView m_panelAlbumPop;

    private void OnEnable()
    {
        // The event is static, so OnDisable must remove this handler.
        GameStateManager.eventAlbumView += UpdateSong;
    }

    private void OnDisable()
    {
        GameStateManager.eventAlbumView -= UpdateSong;
    }

    public override void SetData()
    {
        m_panelStar.SetData();
        m_panelGauge.SetData();
    }

    public override void UpdateScore(CommonDefine.Judgment judgment)
    {
        m_panelStar.UpdateScore();
        m_panelGauge.UpdateScore(judgment);
    }

    public override void UpdateThumbnail()
    {
        m_panelThumbnail.UpdateThumbnail();
        Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.PassiveSkillOn);
    }

    public override void UpdateSong()
    {
        // With a view-mode background the popup plays, and after the length of its default clip
        // UpdateThumbnail refreshes the thumbnail and changes state; otherwise the state changes
        // at once.
        if (MonoSingleton<XtsDataManager>.Instance.IsViewModeBG((int)MonoSingleton<InGamePlayer>.Instance.GetCurrBGMode()))
        {
            m_panelAlbumPop.SetData();
            StartCoroutine("WaitCoursePop", m_panelAlbumPop.animation[m_panelAlbumPop.animation.clip.name].length);
        }
        else
        {
            m_panelAlbumPop.Off();
            Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.PassiveSkillOn);
        }
    }

    IEnumerator WaitCoursePop(float time)
    {

        yield return new WaitForSeconds(time);
        UpdateThumbnail();
    }
}
