/*
 * Fills one showcase stage entry. It shows the stage number, then the album cover, song and singer
 * from the music table entry for the stage's music key. It also picks a Lock, New or Clear badge
 * by comparing the stage number with the account's best floor. When the music key has no entry,
 * Clear blanks the cover and the names but leaves the stage label and badge as they were.
 */
using UnityEngine;

// 쇼케이스 - 스테이지 선택 정보 표시
public class UIObjectShowCaseStageInfo : MonoBehaviour 
{
    [SerializeField]
    private UITexture textureAlbum;
    [SerializeField]
    private UILabel labelSongName;
    [SerializeField]
    private UILabel labelSingerName;
    [SerializeField]
    private UILabel labelStageNum;
    [SerializeField]
    private UIObjectShowCaseLockInfo lockState;

    /// <summary>
    /// Stored before the music lookup, so GetStageInfo returns the stage even when its music is
    /// missing.
    /// </summary>
    private StageInfo stageInfo;

    public StageInfo GetStageInfo()
    {
        return stageInfo;
    }

	public void SetData(StageInfo _info)
    {
        stageInfo = _info;

        // 스테이지 번호 출력
        if (labelStageNum != null)
        {
            labelStageNum.text = Localization.Get("NumberStage", _info.stageNum);
        }

        // 정보 바인딩
        XtsDataManager.MusicInfo musicInfo;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo((int)_info.musicKey, out musicInfo))
        {
            // 정보 갱신
            if (textureAlbum != null)
            {
                textureAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(musicInfo.strMusicCoverAsset);
            }
            if (labelSongName != null)
            {
                labelSongName.text = musicInfo.strMusicName;
            }
            if (labelSingerName != null)
            {
                labelSingerName.text = musicInfo.strMusicSinger;
            }
            if (lockState != null)
            {
                // With best floor 3, stage 5 is Lock, stage 4 (the next one to play) is New, and
                // stages up to 3 are Clear.
                if (stageInfo.stageNum > Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1)
                {
                    lockState.SetData(CommonDefine.ShowCaseStageState.Lock);
                }
                else if (stageInfo.stageNum == Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1)
                {
                    lockState.SetData(CommonDefine.ShowCaseStageState.New);
                }
                else
                {
                    lockState.SetData(CommonDefine.ShowCaseStageState.Clear);
                }
            }
        }
        else
        {
            Clear();
        }
    }

    public void Clear()
    {
        textureAlbum.mainTexture = null;
        labelSongName.text = string.Empty;
        labelSingerName.text = string.Empty;
    }
}
