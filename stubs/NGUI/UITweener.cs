// Stands in for NGUI's UITweener, TweenPosition and ActiveAnimation. A tween moves from its start to its end value
// over its duration, frame by frame in Update, and stops at the end value; ActiveAnimation hands the clip to the
// object's Animation.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	float m_factor;

	void Update()
	{
		m_factor = (duration > 0f) ? m_factor + Time.deltaTime / duration : 1f;
		if (m_factor >= 1f)
		{
			m_factor = 1f;
			enabled = false;
		}
		Sample(m_factor);
	}

	void Sample(float factor)
	{
		float val = factor;
		const float pi2 = (float)System.Math.PI * 2f;
		if (method == Method.EaseIn)
			val = 1f - (float)System.Math.Sin(0.25f * pi2 * (1f - val));
		else if (method == Method.EaseOut)
			val = (float)System.Math.Sin(0.25f * pi2 * val);
		else if (method == Method.EaseInOut)
			val = val - (float)System.Math.Sin(val * pi2) / pi2;
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.m_factor = 0f;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}

	protected void Finish()
	{
		m_factor = 1f;
		Sample(1f);
		enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set
		{
			if (worldSpace)
				transform.position = value;
			else
				transform.localPosition = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = from * (1f - factor) + to * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.worldSpace = worldSpace;
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f)
			comp.Finish();
		return comp;
	}
}

public class ActiveAnimation : MonoBehaviour
{
	public static void Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection)
	{
		anim.Play(clipName);
		if (playDirection == AnimationOrTween.Direction.Reverse)
		{
			AnimationState state = anim[clipName];
			state.speed = -System.Math.Abs(state.speed);
			state.time = state.length;
		}
	}
}
