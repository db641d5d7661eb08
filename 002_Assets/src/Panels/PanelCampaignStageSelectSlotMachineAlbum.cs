using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 캠페인 스테이지 곡 뽑기 슬롯머신. PlayLoop 는 릴을 잠시 돌린 뒤 뽑힌 곡의 앨범에서 멈추고
/// eventMusicRandomSelect 로 알린다. StopSelectMusic 은 돌리지 않고 곡을 바로 보여준다.
/// </summary>
public class PanelCampaignStageSelectSlotMachineAlbum : MonoBehaviour
{
	public GameObject objRolling;		// 도는 릴
	public UITexture textureAlbum;
	public UILabel labelSongName;
	public float rollingTime = 2f;

	public Action<int> eventMusicRandomSelect;

	public void PlayLoop(int stageMusicGroupKey, int musicGroupKey)
	{
		StopCoroutine("Rolling");
		StartCoroutine("Rolling", musicGroupKey);
	}

	public void StopSelectMusic(int stageMusicGroupKey, int musicGroupKey)
	{
		StopCoroutine("Rolling");
		ShowAlbum(musicGroupKey);
	}

	public void Clear()
	{
		StopCoroutine("Rolling");
		objRolling.SetActive(false);
		textureAlbum.mainTexture = null;
		labelSongName.text = string.Empty;
	}

	IEnumerator Rolling(int musicGroupKey)
	{
		objRolling.SetActive(true);
		textureAlbum.gameObject.SetActive(false);

		yield return new WaitForSeconds(rollingTime);

		ShowAlbum(musicGroupKey);

		Utility.SafeInvoke(eventMusicRandomSelect, musicGroupKey);
	}

	void ShowAlbum(int musicGroupKey)
	{
		objRolling.SetActive(false);
		textureAlbum.gameObject.SetActive(true);

		XtsDataManager.MusicInfo info;
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out info))
		{
			textureAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(info.strMusicCoverAsset);
			labelSongName.text = info.strMusicName;
		}
	}
}
