/*
 * Draws one segment of a long note: a head point placed by the pattern player, plus a line
 * stretched toward the next event of the same note. Play binds the event and positions it at once.
 * Update then moves, fades and checks for the end each frame, but only while the player is
 * playing. Stop disables updates and moves the object far off screen rather than deactivating it,
 * so pooled instances stay active and can be reused.
 */
using UnityEngine;

public class LongNoteObject : NoteObjectBase {
	public GameObject goPoint;
	public LongNoteLineObject longNoteLineObject;
	public Animation animationBeat;
	public GameObject goOriginSprite;
	public GameObject goFeverSprite;
	public tk2dGroupColorAnimation colorAnim;
	
	/// <summary>
	/// Cached transform of the head point; rotation and scale go to it, while position goes to this
	/// object.
	/// </summary>
	Transform goPointTrans;
	
	PatternEventInfo m_patternEventInfo;
	static readonly Vector3 hidePos = new Vector3(-100000f, 0f, 0f);

	void Awake() {
		if(goPointTrans == null) {
			goPointTrans = goPoint.transform;
		}

		if(animationBeat != null) {
			animationBeat.gameObject.SetActive(SettingManager.IsNoteAnim);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_patternEventInfo != null && MonoSingleton<PatternPlayer>.Instance.IsPlaying) {
			UpdatePosition();
			UpdateColor();
			UpdateEnd();
		}
	}

	void UpdateColor() {
		colorAnim.alpha = MonoSingleton<PatternPlayer>.Instance.TickToAlpha( m_patternEventInfo.tick);
	}

	void UpdatePosition() {
		Vector3 p;
		Quaternion r;
		Vector3 s;
		Vector3 judgePos = MonoSingleton<PatternPlayer>.Instance.GetPositionAndRotation(m_patternEventInfo, out p, out r, out s);
		
		_localPosition = p;
		goPointTrans.localRotation = r;
		// Scale is capped at 1 per axis, e.g. (1.4, 0.8, 1) becomes (1, 0.8, 1).
		goPointTrans.localScale = Vector3.Min( s, Vector3.one );
		
		// Once the event is judged a hit (neither None nor Miss), the head point is hidden.
		if(m_patternEventInfo.judgment != CommonDefine.Judgment.None && m_patternEventInfo.judgment != CommonDefine.Judgment.Miss) {
			goPoint.SetActive(false);
		}

		if(longNoteLineObject != null) {
			Vector3 next;
			Quaternion nr;
			Vector3 ns;
			MonoSingleton<PatternPlayer>.Instance.GetPositionAndRotation(m_patternEventInfo.nextPatternEventInfo, out next, out nr, out ns);

			// After a hit, the line starts from the position returned by the first
			// GetPositionAndRotation call instead of from the head's position.
			if(m_patternEventInfo.judgment != CommonDefine.Judgment.None && m_patternEventInfo.judgment != CommonDefine.Judgment.Miss) {
				p = judgePos;
			}
			Vector3 scale = longNoteLineObject._localScale;
			scale.y = Vector3.Distance(p, next);
			longNoteLineObject.rhombusSprite.scale = scale.sXZ( 1f, 1f );
			
			// The line's local position is the midpoint of p and next, minus this object's
			// position, e.g. p=(0,0,0), next=(0,4,0) and this object at the origin give (0,2,0).
			longNoteLineObject._localPosition = p - _localPosition + ((next - p) * 0.5f);
			// Vector3.Angle is unsigned, so the sign of the cross product's z sets the direction:
			// next-p pointing right gives cross z -1, so the angle becomes -90.
			float angleY = Vector3.Angle(Vector3.up, next - p);
			if(Vector3.Cross(Vector3.up, (next - p).normalized).z < 0) {
				angleY = -angleY;
			}
			
			// This is the fraction of the view window already elapsed before each tick, clamped to
			// 0..1, e.g. a tick equal to CurTick gives 1 and a tick a full NoteViewTick ahead
			// gives 0.
			float startScale01 = Mathf.Clamp01(1f - (m_patternEventInfo.tick - MonoSingleton<PatternPlayer>.Instance.CurTick) / MonoSingleton<PatternPlayer>.Instance.NoteViewTick);
			float endScale01 = Mathf.Clamp01(1f - (m_patternEventInfo.endTick - MonoSingleton<PatternPlayer>.Instance.CurTick) / MonoSingleton<PatternPlayer>.Instance.NoteViewTick);
			longNoteLineObject.Set(endScale01, startScale01, 1f);
			longNoteLineObject._localRotation = Quaternion.Euler( 0, 0, angleY);
		}
	}
	
	void UpdateEnd() {
		// Stops once the event's view window has passed, whatever its judgment.
		if(MonoSingleton<PatternPlayer>.Instance.CurTick > m_patternEventInfo.viewEndTick) {
			Stop();
		}
		
		// A judged event, hit or miss, also stops once the next event's tick has passed, or at
		// once when there is no next event.
		if(m_patternEventInfo.judgment != CommonDefine.Judgment.None) {
			if(m_patternEventInfo.nextPatternEventInfo == null
			   || MonoSingleton<PatternPlayer>.Instance.CurTick > m_patternEventInfo.nextPatternEventInfo.tick) {
				Stop();
			}
		}
	}
	
	public override void Play(PatternEventInfo patternEventInfo) {
		m_patternEventInfo = patternEventInfo;
		
		// Pooled objects normally stay active after Stop, so activation is only needed the first
		// time or after outside deactivation.
		if(!_gameObject.activeInHierarchy) {
			_gameObject.SetActive(true);
		}

		enabled = true;
		// Positions the note immediately, so it is not left at the hidden position until the next
		// Update.
		UpdatePosition();

		// Re-shows the head point, which a previous hit may have hidden.
		goPoint.SetActive(true);

		if(SettingManager.IsNoteAnim && animationBeat != null) {
			animationBeat.enabled = true;
			// Speed follows tempo, e.g. 120 gives speed 2; the next line starts the clip at the
			// same fraction as CurBeat01, e.g. length 1 and 0.25 start at 0.25, keeping it in
			// phase.
			animationBeat[animationBeat.clip.name].speed = MonoSingleton<PatternPlayer>.Instance.Tempo / 60f;
			animationBeat[animationBeat.clip.name].time = animationBeat[animationBeat.clip.name].length * MonoSingleton<PatternPlayer>.Instance.CurBeat01;
			animationBeat.Play();
		}
	}

	public override void Stop() {
		// The animation is touched only under the same setting check as in Play.
		if(SettingManager.IsNoteAnim && animationBeat != null) {
			animationBeat.Stop();
			animationBeat.enabled = false;
		}
		
		enabled = false;
		_localPosition = hidePos;
	}
}
