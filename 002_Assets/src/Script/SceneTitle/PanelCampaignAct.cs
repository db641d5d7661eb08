using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

/// <summary>
/// 캠페인 맵 시작 스테이지 셋팅
/// </summary>
public class PanelCampaignAct : MonoBehaviour
{
    public PanelCampaignPostionStageKey[] stagePos;

    public GameObject[] objMapGlow;

    public UISprite spriteMap;

    List<GameObject> m_listStagePos = new List<GameObject>();
    List<GameObject> m_listMapobj = new List<GameObject>();

    UIObjectCampaignStageMapSprite m_UiObjCampangeMap;

    /// <summary>
    /// 캠페인 맵 액트마다 glow 켜주기.
    /// </summary>
    /// <param name="difficult"></param>
    public void SetMapGlow(int difficult)
    {
        // Every glow is turned off first so that at most one stays lit. Only a value above 1
        // lights one, using it directly as the index, so 0 and 1 leave all glows off and a higher
        // value must be below objMapGlow.Length.
        for (int i = 0; i < objMapGlow.Length; i++)
        {
            objMapGlow[i].SetActive(false);
        }

        if (difficult > 1)
        {
            objMapGlow[difficult].SetActive(true);
        }
    }

    /// <summary>
    /// 캠페인 맵 트랜스 셋팅용
    /// </summary>
    /// <param name="color"></param>
    public void SetMapColor(Color color)
    {
        // If no sprite was assigned, it is fetched from this GameObject on first use.
        if (spriteMap != null)
        {
            spriteMap.color = color;
        }
        else
        {
            SetSprite();
            spriteMap.color = color;
        }
    }

    /// <summary>
    /// 스프라이트 셋팅
    /// </summary>
    public void SetSprite()
    {
        spriteMap = GetComponent<UISprite>();
    }

    #region Glow용

    /// <summary>
    /// 난이도 글로우 셋팅
    /// </summary>
    /// <param name="difficult"></param>
    public void SetMapGlowlist(int difficult)
    {
        // The child sprite component is looked up once and then cached. Difficulty 2 shows the
        // first glow, 3 shows the second, and any other value hides both.
        if (m_UiObjCampangeMap != null)
        {
            m_UiObjCampangeMap.spriteGlowMap1.gameObject.SetActive(difficult == 2);
            m_UiObjCampangeMap.spriteGlowMap2.gameObject.SetActive(difficult == 3);
        }
        else
        {
            m_UiObjCampangeMap = GetComponentInChildren<UIObjectCampaignStageMapSprite>();

            if (m_UiObjCampangeMap != null)
            {
                m_UiObjCampangeMap.spriteGlowMap1.gameObject.SetActive(difficult == 2);
                m_UiObjCampangeMap.spriteGlowMap2.gameObject.SetActive(difficult == 3);
            }
            else
            { 
                // Without the child component there is nothing to toggle.
                return;
            }
        }
    }

    #endregion

    /// <summary>
    /// 캠페인 맵 별해금 게터
    /// </summary>
    public PanelCampaignPostionStageKey[] GetStagePos
    {
        get { return stagePos; }
    }

    /// <summary>
    /// 스테이지 리스트 뽑기
    /// </summary>
    /// <param name="name"></param>
    public void SetStageList (string name)
    {
        // A child with this name must exist. Entries are appended to the list, not replaced, so
        // each call adds the children again.
        int count = transform.Find(name).childCount;
 
        for (int i = 0; i < count; ++i)
        {
            m_listStagePos.Add(transform.Find(name).GetChild(i).gameObject);
        }

        // Ordering is by name as text, so "Stage10" sorts before "Stage2".
        m_listStagePos.Sort((x, y) => x.name.CompareTo(y.name));
    }

    /// <summary>
    /// 캠페인 맵 별해금 게터
    /// </summary>
    public List<GameObject> GetListStagePos
    {
        get { return m_listStagePos; }
    }
}
