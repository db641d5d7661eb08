/*
 * Plays per-scene background music and music previews. The inspector array bgmInfos becomes a
 * scene dictionary on awake, and each scene change stops current audio and starts the scene's
 * optional once clip and loop clip. A preview stops the music, asks ResourceManager for the
 * preview clip, and repeats it in a coroutine once it loads. StopMusicPreview ends that loop and
 * resumes the last scene's loop clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using BaseCommon;

public class BGMManager : MonoSingleton<BGMManager>
{
    [System.Serializable]
    public class BGMInfo
    {
        public CommonDefine.Scene scene;
        public AudioClip onceAudioClip;
        public AudioClip loopAudioClip;
    }

    private const float PLAY_DELAY = 1.0f;

    public BGMInfo[] bgmInfos;

    private Dictionary<CommonDefine.Scene, BGMInfo> m_dictBGMInfo = new Dictionary<CommonDefine.Scene, BGMInfo>();
    private BGMInfo m_lastBGMInfo;
    private AudioClip m_lastPreviewAudioClip;
    private int m_previewPlayingGroupKey = -1;

    private bool isPlayPreview = false;

    protected override void OnAwake()
    {
        //dictionary로 변경
        foreach (BGMInfo info in bgmInfos)
        {
            // Dictionary.Add throws on a repeated scene, so each scene may appear once in
            // bgmInfos.
            m_dictBGMInfo.Add(info.scene, info);
        }

        ChangeScene(SceneManager.Instance.CurrentScene);
    }

    private void PlayBGM(CommonDefine.Scene scene)
    {
        BGMInfo find = null;

        if (m_dictBGMInfo.TryGetValue(scene, out find))
        {
            if (find.onceAudioClip != null)
                MonoSingleton<AudioManager>.Instance.PlayAudioClip(find.onceAudioClip, false);

            if (find.loopAudioClip != null)
                MonoSingleton<AudioManager>.Instance.PlayAudioClip(find.loopAudioClip, true);
        }
        // A scene with no entry stores null here, so a later StopMusicPreview has no loop clip to
        // resume.
        m_lastBGMInfo = find;
    }

    private void StopBGM()
    {
        if (m_lastBGMInfo != null && m_lastBGMInfo.loopAudioClip != null)
            MonoSingleton<AudioManager>.Instance.StopAudioClip(m_lastBGMInfo.loopAudioClip);

        // This is what ends the endless PlayPreviewAndPlayBGM loop.
        StopAllCoroutines();

        MonoSingleton<AudioManager>.Instance.StopAudioClip(m_lastPreviewAudioClip);
    }


    public void ChangeScene(CommonDefine.Scene scene)
    {
        StopBGM();
        PlayBGM(scene);
    }

    public void PlayMusicPreview(int musicGroupKey)
    {
        StopBGM();

        BaseMusic_Group group = MonoSingleton<XtsDataManager>.Instance.GetMusicGroup(musicGroupKey);
        if (group == null) return;

        m_previewPlayingGroupKey = musicGroupKey;
        

        #region 
        // Drops the pending load callback of an earlier preview so a late clip from it cannot
        // start after this request.
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadedAudioClip); // 그 전 프리뷰 로잉 취소
        // The preview clip is fetched by the group's CoverImg key, and LoadedAudioClip runs when
        // it arrives.
        MonoSingleton<ResourceManager>.Instance.GetPreviewAudioDirect(group.CoverImg, LoadedAudioClip); // 프리뷰 가져옴
        #endregion
    }
    public void LoadedAudioClip(UnityEngine.Object _obj)
    {
        // The cast expects the loaded object to be an AudioClip.
        m_lastPreviewAudioClip = (AudioClip)_obj;
        StartCoroutine(PlayPreviewAndPlayBGM());
    }

    public void StopMusicPreview()
    {
        StopBGM();
        isPlayPreview = false;
        m_previewPlayingGroupKey = -1;

        if(m_lastBGMInfo != null && m_lastBGMInfo.loopAudioClip != null)
        {
            MonoSingleton<AudioManager>.Instance.PlayAudioClip(m_lastBGMInfo.loopAudioClip, true);
        }
    }

    /// <summary>
    /// Plays the clip, waits a frame at a time while its source plays, pauses PLAY_DELAY (1
    /// second), and repeats until StopAllCoroutines in StopBGM. isPlayPreview becomes true only
    /// once the clip has loaded, not when the preview is requested.
    /// </summary>
    IEnumerator PlayPreviewAndPlayBGM()
    {
        isPlayPreview = true;

        while (true)
        {
            AudioSource src = MonoSingleton<AudioManager>.Instance.PlayAudioClip(m_lastPreviewAudioClip, false);

            // A null source skips the wait and goes straight to the delay.
            while (src != null && src.isPlaying)
            {
                yield return 0;
            }

            yield return new WaitForSeconds(PLAY_DELAY);
        }
    }

    public bool IsPlayPreview { get { return isPlayPreview; } }
    public int PreviewPlayKey { get { return m_previewPlayingGroupKey; } }
}
