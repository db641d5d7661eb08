// Stands in for 2D Toolkit's sprite animation: tk2dSpriteAnimator plays a clip of its library (tk2dSpriteAnimation)
// frame by frame in Update over the clip's frames at its fps; a clip played once ends with AnimationCompleted.
// No frames are drawn.
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once,
	}

	public string name;
	public float fps = 30f;
	public int frameCount;
	public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		for (int i = 0; i < clips.Length; ++i)
		{
			if (clips[i].name == name)
				return clips[i];
		}
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId;
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	tk2dSpriteAnimationClip m_clip;
	float m_clipTime;
	bool m_playing;

	// Plays the current clip again, at first the library's default clip.
	public void Play()
	{
		if (m_clip == null && Library != null && DefaultClipId < Library.clips.Length)
			m_clip = Library.clips[DefaultClipId];
		Play(m_clip);
	}

	// A clip the library does not hold is not played.
	public void Play(string name)
	{
		Play((Library != null) ? Library.GetClipByName(name) : null);
	}

	void Play(tk2dSpriteAnimationClip clip)
	{
		m_clip = clip;
		m_clipTime = 0f;
		m_playing = (clip != null);
	}

	public bool IsPlaying(string name)
	{
		return m_playing && m_clip.name == name;
	}

	public void Stop()
	{
		m_playing = false;
	}

	void Update()
	{
		if (!m_playing)
			return;

		m_clipTime += Time.deltaTime;
		if (m_clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && m_clipTime * m_clip.fps >= m_clip.frameCount)
		{
			m_playing = false;
			if (AnimationCompleted != null)
				AnimationCompleted(this, m_clip);
		}
	}
}
