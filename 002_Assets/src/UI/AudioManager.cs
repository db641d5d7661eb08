using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 효과음과 배경음을 AudioSource 로 재생한다. 끝난 AudioSource 는 다시 쓴다.
/// 곡(BGA)은 자기 AudioSource 하나로 재생한다(일시정지 중에도 다른 소리에 빼앗기지 않게).
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
	List<AudioSource> m_listSource = new List<AudioSource>();
	AudioSource m_bgaSource;

	// isStopSame: 같은 클립이 재생 중이면 멈추고 처음부터 재생한다
	public AudioSource PlayAudioClip(AudioClip clip, bool isLoop = false, bool isStopSame = false)
	{
		if (clip == null)
			return null;

		if (isStopSame)
		{
			StopAudioClip(clip);
		}

		AudioSource source = GetFreeSource();
		source.clip = clip;
		source.loop = isLoop;
		source.volume = 1f;
		source.Play();
		return source;
	}

	public AudioSource PlayBGAClip(AudioClip clip, bool isLoop)
	{
		if (clip == null)
			return null;

		if (m_bgaSource == null)
		{
			m_bgaSource = gameObject.AddComponent<AudioSource>();
			m_listSource.Add(m_bgaSource);
		}

		m_bgaSource.Stop();
		m_bgaSource.clip = clip;
		m_bgaSource.loop = isLoop;
		m_bgaSource.volume = 1f;
		m_bgaSource.Play();
		return m_bgaSource;
	}

	public void StopAudioClip(AudioClip clip)
	{
		if (clip == null)
			return;

		for (int i = 0; i < m_listSource.Count; ++i)
		{
			if (m_listSource[i].clip == clip)
			{
				m_listSource[i].Stop();
			}
		}
	}

	// 클립의 볼륨을 time 초 동안 from 에서 to 로 바꾼다. isStopEnd 이면 끝나고 멈춘다.
	public void SetVolumeAnim(AudioClip clip, float from, float to, float time, bool isStopEnd)
	{
		if (clip == null)
			return;

		for (int i = 0; i < m_listSource.Count; ++i)
		{
			if (m_listSource[i].clip == clip && m_listSource[i].isPlaying)
			{
				StartCoroutine(VolumeAnim(m_listSource[i], clip, from, to, time, isStopEnd));
			}
		}
	}

	IEnumerator VolumeAnim(AudioSource source, AudioClip clip, float from, float to, float time, bool isStopEnd)
	{
		float elapsed = 0f;
		while (elapsed < time)
		{
			if (source.clip != clip)
				yield break;

			source.volume = Mathf.Lerp(from, to, elapsed / time);
			elapsed += Time.deltaTime;
			yield return null;
		}

		if (source.clip != clip)
			yield break;

		source.volume = to;
		if (isStopEnd)
		{
			source.Stop();
		}
	}

	AudioSource GetFreeSource()
	{
		for (int i = 0; i < m_listSource.Count; ++i)
		{
			if (m_listSource[i] != m_bgaSource && m_listSource[i].isPlaying == false)
			{
				return m_listSource[i];
			}
		}

		AudioSource source = gameObject.AddComponent<AudioSource>();
		m_listSource.Add(source);
		return source;
	}
}
