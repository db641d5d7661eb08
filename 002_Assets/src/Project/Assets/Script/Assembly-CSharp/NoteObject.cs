/*
 * Draws a single tap note. Play binds a pattern event, picks a sprite from the event's note
 * attribute and starts per-frame updates. While the pattern player is playing, those updates move,
 * scale and fade the note and finally stop it. Stop disables the updates and the color animation,
 * then parks the object far off screen so it can be reused.
 */
using UnityEngine;

public class NoteObject : NoteObjectBase {
	public string[]						spriteNames;
	public tk2dSprite					originalSprite;
	public tk2dSpriteAnimator			feverSprite;
	public Animation					animationBeat;
	public tk2dGroupColorAnimation		colorAnim;

	PatternEventInfo m_patternEventInfo;
	static readonly Vector3 hidePos = new Vector3(-100000f, 0f, 0f);

	void Awake() {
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
		colorAnim.alpha = MonoSingleton<PatternPlayer>.Instance.TickToAlpha(m_patternEventInfo.tick);
	}
	
	void UpdatePosition() {
		Vector3 p;
		Quaternion r;
		Vector3 s;
		MonoSingleton<PatternPlayer>.Instance.GetPositionAndRotation(m_patternEventInfo, out p, out r, out s);
		
		_localPosition = p;
		_localRotation = r;
		// Unlike the long note, scale is applied uncapped to the whole object.
		_transform.localScale = s;
	}
	
	void UpdateEnd() {
		if(MonoSingleton<PatternPlayer>.Instance.CurTick > m_patternEventInfo.viewEndTick) {
			Stop();
		}
		
		// A hit (neither None nor Miss) stops the note at once; a Miss keeps it visible until its
		// view window ends.
		if(m_patternEventInfo.judgment != CommonDefine.Judgment.None) {
			if(m_patternEventInfo.judgment != CommonDefine.Judgment.Miss) {
				Stop();
			}
		}
	}

	public override void Play(PatternEventInfo patternEventInfo) {
		m_patternEventInfo = patternEventInfo;
		
		if(!_gameObject.activeInHierarchy) {
			_gameObject.SetActive(true);
		}
		
		enabled = true;
		colorAnim.enabled = true;
		UpdatePosition();

		if(SettingManager.IsNoteAnim && animationBeat != null) {
			animationBeat.enabled = true;
			animationBeat[animationBeat.clip.name].speed = MonoSingleton<PatternPlayer>.Instance.Tempo / 60f;
			animationBeat[animationBeat.clip.name].time = animationBeat[animationBeat.clip.name].length * MonoSingleton<PatternPlayer>.Instance.CurBeat01;
			animationBeat.Play();
		}

		if(originalSprite != null && spriteNames != null) {
			// Attributes below 5 map to sprite 0, e.g. attribute 7 gives index 2 and attribute 3
			// gives 0; the attribute must not exceed spriteNames.Length + 4.
			int spriteIndex = (int)patternEventInfo.noteAttr - (6 - 1);
			if(spriteIndex < 0) { spriteIndex = 0; }
			originalSprite.SetSprite(originalSprite.GetSpriteIdByName(spriteNames[spriteIndex]));
		}
	}

	public override void Stop() {
		if(SettingManager.IsNoteAnim && animationBeat != null) {
			animationBeat.Stop();
			animationBeat.enabled = false;
		}

		enabled = false;
		colorAnim.enabled = false;
		_localPosition = hidePos;
	}
}
