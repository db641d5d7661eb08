using System;
using System.Collections;
using UnityEngine;
/// <summary>
/// Pulses the character's scale on the beat while the tutorial pattern plays.
/// </summary>
public class InitTutoCharScale : MonoBehaviourObject
{
	[SerializeField]
	private float scaleValue = 0.02f;
	private void OnEnable()
	{
		// The coroutine is started by its name as a string, so renaming scaling() silently stops
		// the pulse.
		base.StartCoroutine("scaling");
	}
	private IEnumerator scaling()
	{
		while (true)
		{
			// Yields before the first check, so the scale is first touched one frame after
			// enabling.
			yield return null;
			if (MonoSingleton<InitTutoPatternPlayer>.Instance.IsPlaying)
			{
				// The scale is largest on the beat and settles back to 1 over the beat. With 0.02,
				// CurBeat01 0 gives 1.02, 0.5 gives 1.01 and values near 1 give about 1.0.
				this._transform.localScale = Vector3.one * (1f + this.scaleValue * (1f - MonoSingleton<InitTutoPatternPlayer>.Instance.CurBeat01));
			}
		}
	}
}
public class InitTutoGame : MonoSingleton<InitTutoGame>
{
	[SerializeField]
	private Animation albumAnim;
	[SerializeField]
	private GameObject[] targetBGRenderer;
	[SerializeField]
	private string patternAssetName = string.Empty;
	[SerializeField]
	private string clipName = string.Empty;
	[SerializeField]
	private string bGSprName = string.Empty;
	[SerializeField]
	private GameObject btnForce;
	private int buttonCount;
	private void Awake()
	{
	}
	/// <summary>
	/// The title popup is opened first, and the pattern, clip and background load behind it. The
	/// flow then runs through popup callbacks: title, message 1, in-game tutorial, message 2, then
	/// play.
	/// </summary>
	private void Start()
	{
		MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("INIT_TUTO");
		MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent("INIT_TUTO_START", "tutorial_start", "tutorial_start", 0L);
		this.TitleLoad();
		this.ResetData();
	}
	private void TitleLoad()
	{
		InitTutoPanelTitle panel = MonoSingleton<PopupUI>.Instance.GetPanel<InitTutoPanelTitle>("InitTutoPanelTitle");
		panel.eventOut = new Action(this.TutorialMsg);
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void ResetData()
	{
		// All three assets come from Resources under "InitTuto/" using the serialized names.
		TextAsset textAsset = (TextAsset)Resources.Load(string.Format("InitTuto/{0}", this.patternAssetName), typeof(TextAsset));
		AudioClip audioClip = (AudioClip)Resources.Load(string.Format("InitTuto/{0}", this.clipName), typeof(AudioClip));
		Sprite sprite = Resources.Load<Sprite>(string.Format("InitTuto/{0}", this.bGSprName));
		GameObject[] array = this.targetBGRenderer;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			SpriteRenderer component = gameObject.GetComponent<SpriteRenderer>();
			// Entries without a SpriteRenderer are skipped rather than given the sprite.
			if (!(component == null))
			{
				component.sprite = sprite;
			}
		}
		// The play time is the clip length truncated to whole seconds, so 95.8 s becomes 95.
		int num = (int)audioClip.length;
		// The pattern asset is stored encrypted and must be decrypted before the player parses it.
		string pattern_text = BraveRix.TS_APIEncryptor.Decrypt(textAsset.text);
		this.PatternSetting(pattern_text, audioClip, num);
	}
	private void PatternSetting(string _pattern_text, AudioClip _clip, int _playTime)
	{
		MonoSingleton<InitTutoPatternPlayer>.Instance.Init(_pattern_text, _clip, _playTime, 1f);
		// The tutorial always plays with no equipment note attribute.
		MonoSingleton<InitTutoPatternPlayer>.Instance.InitNoteAttr(CommonDefine.AddEquipType.None);
	}
	private void TutorialMsg()
	{
		InitTutoPanelPopupCharacter panel = MonoSingleton<PopupUI>.Instance.GetPanel<InitTutoPanelPopupCharacter>("InitTutoPanelPopupCharacter");
		panel.SetData(Localization.Get("InitTutorial_Message_1"), new Action(this.Tutorial));
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void Tutorial()
	{
		PanelPopupIngameTutorial panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupIngameTutorial>("PanelPopupIngameTutorial");
		panel.eventOut = delegate
		{
			this.PlayMsg();
		};
		panel.SetData(true);
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void PlayMsg()
	{
		InitTutoPanelPopupCharacter panel = MonoSingleton<PopupUI>.Instance.GetPanel<InitTutoPanelPopupCharacter>("InitTutoPanelPopupCharacter");
		panel.SetData(Localization.Get("InitTutorial_Message_2"), new Action(this.Play));
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void Play()
	{
		// Playback begins only after the common ready delay, so the player sees the screen before
		// notes start.
		base.StartCoroutine(this.WaitAndPlay((float)CommonDefine.game_ready_time));
	}
	private IEnumerator WaitAndPlay(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// The album animation and the pattern start in the same frame so they stay in step.
		this.albumAnim.Play();
		MonoSingleton<InitTutoPatternPlayer>.Instance.Play();
	}
	/// <summary>
	/// Public entry point for the result popup. Its close leads to the end message and then the
	/// title scene.
	/// </summary>
	public void Result()
	{
		InitTutoPanelResult panel = MonoSingleton<PopupUI>.Instance.GetPanel<InitTutoPanelResult>("InitTutoPanelResult");
		panel.eventOut = new Action(this.EndMsg);
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void EndMsg()
	{
		// The end event is logged both on the normal result path and on a forced end.
		MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent("INIT_TUTO_END", "tutorial_end", "tutorial_end", 0L);
		InitTutoPanelPopupCharacter panel = MonoSingleton<PopupUI>.Instance.GetPanel<InitTutoPanelPopupCharacter>("InitTutoPanelPopupCharacter");
		panel.SetData(Localization.Get("InitTutorial_Message_3"), delegate
		{
			SceneManager.Instance.ChangeScene(CommonDefine.Scene.Title);
		});
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void ForceEnd()
	{
		// The pattern is paused first so notes stop moving while the end message is shown.
		MonoSingleton<InitTutoPatternPlayer>.Instance.Pause();
		this.EndMsg();
	}
}
public class InitTutoGameUI : MonoBehaviour
{
	public InitTutoPanelInGameTop m_panelInGameTop;
	public InitTutoPanelJudgment m_panelJudgment;
	private void OnEnable()
	{
		MonoSingleton<InitTutoInGamePlayer>.Instance.eventUpdateScore += new Action<InitTutoInGamePlayer.EventUpdateScore, CommonDefine.SkillType>(this.OnUpdateScore);
	}
	private void OnDisable()
	{
		// Instance_noneCreate is checked so that teardown does not create the singleton just to
		// unsubscribe.
		if (MonoSingleton<InitTutoInGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InitTutoInGamePlayer>.Instance.eventUpdateScore -= new Action<InitTutoInGamePlayer.EventUpdateScore, CommonDefine.SkillType>(this.OnUpdateScore);
		}
	}
	private void OnUpdateScore(InitTutoInGamePlayer.EventUpdateScore evt, CommonDefine.SkillType skill)
	{
		// The judgment panel is updated before the score panel, and both read the combo after it
		// has been updated.
		this.m_panelJudgment.SetJudgment(evt, MonoSingleton<InitTutoInGamePlayer>.Instance.Combo, evt.noteAttr, evt.isNoteAttrSuccess, skill);
		this.m_panelInGameTop.UpdateScore(evt.judgment, MonoSingleton<InitTutoInGamePlayer>.Instance.Score, MonoSingleton<InitTutoInGamePlayer>.Instance.Combo);
	}
	private void OnApplicationWillPause()
	{
		MonoSingleton<InitTutoPatternPlayer>.Instance.OnApplicationWillPause();
	}
}
/// <summary>
/// Tutorial scoring. It counts judgments, combo and max combo, and gives a flat score per hit.
/// </summary>
public class InitTutoInGamePlayer : MonoSingleton<InitTutoInGamePlayer>
{
	public struct EventUpdateScore
	{
		public CommonDefine.Judgment judgment;
		public CommonDefine.AddEquipType noteAttr;
		public bool isNoteAttrSuccess;
	}
	public Action<InitTutoInGamePlayer.EventUpdateScore, CommonDefine.SkillType> eventUpdateScore;
	private GameData gameData = new GameData();
	private float m_starScoreModulus;
	public int Score
	{
		get
		{
			return this.gameData.score.Int;
		}
	}
	public int Combo
	{
		get
		{
			return this.gameData.combo.Int;
		}
	}
	public int MaxCombo
	{
		get
		{
			return this.gameData.maxCombo.Int;
		}
	}
	public int JudgmentNoteCount
	{
		get
		{
			return this.gameData.judgmentNoteCount.Int;
		}
	}
	public GameData Gamedata
	{
		get
		{
			return this.gameData;
		}
	}
	private void OnEnable()
	{
		// It subscribes only if the pattern player already exists. A pattern player created later
		// is not hooked up by this object.
		if (MonoSingleton<InitTutoPatternPlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InitTutoPatternPlayer>.Instance.eventJudgment += new Action<PatternEventInfo, CommonDefine.Judgment, CommonDefine.SkillType>(this.OnJudgment);
		}
	}
	private void OnDisable()
	{
		if (MonoSingleton<InitTutoPatternPlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InitTutoPatternPlayer>.Instance.eventJudgment -= new Action<PatternEventInfo, CommonDefine.Judgment, CommonDefine.SkillType>(this.OnJudgment);
		}
	}
	private void AddScore(PatternEventInfo eventInfo, CommonDefine.Judgment judgment, CommonDefine.SkillType skillType)
	{
		// Every judgment except Miss is worth the same 100 points.
		int num = 100;
		InitTutoInGamePlayer.EventUpdateScore arg = default(InitTutoInGamePlayer.EventUpdateScore);
		if (judgment == CommonDefine.Judgment.Miss)
		{
			// A miss fires no score event, so the UI is not refreshed on a miss.
			return;
		}
		this.gameData.score.Int += num;
		arg.judgment = judgment;
		Utility.SafeInvoke<InitTutoInGamePlayer.EventUpdateScore, CommonDefine.SkillType>(this.eventUpdateScore, arg, skillType);
	}
	private void OnJudgment(PatternEventInfo eventInfo, CommonDefine.Judgment judgment, CommonDefine.SkillType skillType)
	{
		// Every judgment counts toward the note count, Miss included. Judgment values are used
		// directly as indices into judgmentCount.
		this.gameData.judgmentNoteCount.Int++;
		this.gameData.judgmentCount[(int)judgment].Int++;
		if (judgment != CommonDefine.Judgment.Miss)
		{
			this.gameData.combo.Int++;
			// Max combo only grows, so it keeps the best run seen.
			this.gameData.maxCombo.Int = Mathf.Max(this.gameData.maxCombo.Int, this.gameData.combo.Int);
		}
		this.AddScore(eventInfo, judgment, skillType);
	}
}
public class InitTutoLongNoteObject : NoteObjectBase
{
	public GameObject goPoint;
	public LongNoteLineObject longNoteLineObject;
	public Animation animationBeat;
	public GameObject goOriginSprite;
	private Transform goPointTrans;
	private static Vector3 hidePos = new Vector3(-100000f, 0f, 0f);
	private PatternEventInfo m_patternEventInfo;
	private void Awake()
	{
		if (this.goPointTrans == null)
		{
			this.goPointTrans = this.goPoint.transform;
		}
		if (this.animationBeat != null)
		{
			this.animationBeat.gameObject.SetActive(SettingManager.IsNoteAnim);
		}
	}
	private void Update()
	{
		if (this.m_patternEventInfo != null && MonoSingleton<InitTutoPatternPlayer>.Instance.IsPlaying)
		{
			this.UpdatePosition();
			this.UpdateEnd();
		}
	}
	private void UpdatePosition()
	{
		Vector3 position;
		Quaternion rotation;
		Vector3 localScale;
		Vector3 localPosition = MonoSingleton<InitTutoPatternPlayer>.Instance.GetPositionAndRotation(this.m_patternEventInfo, out position, out rotation, out localScale);
		this._localPosition = position;
		this.goPointTrans.localRotation = rotation;
		this.goPointTrans.localScale = localScale;
		// Once the head is hit (anything but None or Miss), the head sprite is hidden while the
		// line to the tail stays drawn.
		if (this.m_patternEventInfo.judgment != CommonDefine.Judgment.None && this.m_patternEventInfo.judgment != CommonDefine.Judgment.Miss)
		{
			this.goPoint.SetActive(false);
		}
		if (this.longNoteLineObject != null)
		{
			Vector3 point;
			Quaternion nextRotation;
			Vector3 nextScale;
			MonoSingleton<InitTutoPatternPlayer>.Instance.GetPositionAndRotation(this.m_patternEventInfo.nextPatternEventInfo, out point, out nextRotation, out nextScale);
			if (this.m_patternEventInfo.judgment != CommonDefine.Judgment.None && this.m_patternEventInfo.judgment != CommonDefine.Judgment.Miss)
			{
				// After a hit, the line is anchored at the position returned by
				// GetPositionAndRotation instead of the head's moving position.
				position = localPosition;
			}
			Vector3 localScale2 = this.longNoteLineObject._localScale;
			localScale2.y = Vector3.Distance(position, point);
			this.longNoteLineObject._localScale = localScale2;
			// The line is centred halfway between head and tail, relative to this object, and its
			// y scale is the head-to-tail distance.
			this.longNoteLineObject._localPosition = position - this._localPosition + (point - position) * 0.5f;
			float num = Vector3.Angle(Vector3.up, point - position);
			// Vector3.Angle is unsigned (0 to 180), so a negative cross z means the tail lies
			// clockwise from up and the angle is negated.
			if (Vector3.Cross(Vector3.up, (point - position).normalized).z < 0f)
			{
				num = -num;
			}
			// This gives the fraction of the view window already travelled. With NoteViewTick 480,
			// tick 1000 and CurTick 760, it is 1 - 240/480 = 0.5. It is clamped to 0..1 below.
			float start = 1f - (this.m_patternEventInfo.tick - MonoSingleton<InitTutoPatternPlayer>.Instance.CurTick) / MonoSingleton<InitTutoPatternPlayer>.Instance.NoteViewTick;
			float end = 1f - (this.m_patternEventInfo.endTick - MonoSingleton<InitTutoPatternPlayer>.Instance.CurTick) / MonoSingleton<InitTutoPatternPlayer>.Instance.NoteViewTick;
			start = Mathf.Clamp01(start);
			end = Mathf.Clamp01(end);
			this.longNoteLineObject.Set(end, start, 1f);
			this.longNoteLineObject._localRotation = Quaternion.Euler(0f, 0f, num);
		}
	}
	private void UpdateEnd()
	{
		if (MonoSingleton<InitTutoPatternPlayer>.Instance.CurTick > this.m_patternEventInfo.viewEndTick)
		{
			this.Stop();
		}
		// A judged long note, Miss included, stays up until its tail tick has passed, or stops at
		// once if it has no tail.
		if (this.m_patternEventInfo.judgment != CommonDefine.Judgment.None && (this.m_patternEventInfo.nextPatternEventInfo == null || MonoSingleton<InitTutoPatternPlayer>.Instance.CurTick > this.m_patternEventInfo.nextPatternEventInfo.tick))
		{
			this.Stop();
		}
	}
	public override void Play(PatternEventInfo patternEventInfo)
	{
		this.m_patternEventInfo = patternEventInfo;
		if (!this._gameObject.activeInHierarchy)
		{
			this._gameObject.SetActive(true);
		}
		base.enabled = true;
		this.UpdatePosition();
		this.goPoint.SetActive(true);
		if (SettingManager.IsNoteAnim && this.animationBeat != null)
		{
			this.animationBeat.enabled = true;
			// Beat animation speed follows tempo, so 120 BPM gives 2.
			this.animationBeat[this.animationBeat.clip.name].speed = MonoSingleton<InitTutoPatternPlayer>.Instance.Tempo / 60f;
			// The clip starts at the current beat phase, so a note spawned mid-beat pulses in step
			// with the others.
			this.animationBeat[this.animationBeat.clip.name].time = this.animationBeat[this.animationBeat.clip.name].length * MonoSingleton<InitTutoPatternPlayer>.Instance.CurBeat01;
			this.animationBeat.Play();
		}
	}
	public override void Stop()
	{
		if (SettingManager.IsNoteAnim && this.animationBeat != null)
		{
			this.animationBeat.Stop();
			this.animationBeat.enabled = false;
		}
		base.enabled = false;
		// The note is parked far off view instead of being deactivated, so Play only has to
		// re-enable it.
		this._localPosition = InitTutoLongNoteObject.hidePos;
	}
}
public class InitTutoNoteObject : NoteObjectBase
{
	public tk2dSprite originalSprite;
	public Animation animationBeat;
	private static Vector3 hidePos = new Vector3(-100000f, 0f, 0f);
	private PatternEventInfo m_patternEventInfo;
	private void Awake()
	{
		if (this.animationBeat != null)
		{
			this.animationBeat.gameObject.SetActive(SettingManager.IsNoteAnim);
		}
	}
	private void Update()
	{
		if (this.m_patternEventInfo != null && MonoSingleton<InitTutoPatternPlayer>.Instance.IsPlaying)
		{
			this.UpdatePosition();
			this.UpdateEnd();
		}
	}
	private void UpdatePosition()
	{
		Vector3 position;
		Quaternion rotation;
		Vector3 localScale;
		MonoSingleton<InitTutoPatternPlayer>.Instance.GetPositionAndRotation(this.m_patternEventInfo, out position, out rotation, out localScale);
		this._localPosition = position;
		this._localRotation = rotation;
		this._transform.localScale = localScale;
	}
	private void UpdateEnd()
	{
		if (MonoSingleton<InitTutoPatternPlayer>.Instance.CurTick > this.m_patternEventInfo.viewEndTick)
		{
			this.Stop();
		}
		// A hit short note stops at once. A missed one keeps moving until viewEndTick.
		if (this.m_patternEventInfo.judgment != CommonDefine.Judgment.None && this.m_patternEventInfo.judgment != CommonDefine.Judgment.Miss)
		{
			this.Stop();
		}
	}
	public override void Play(PatternEventInfo patternEventInfo)
	{
		this.m_patternEventInfo = patternEventInfo;
		if (!this._gameObject.activeInHierarchy)
		{
			this._gameObject.SetActive(true);
		}
		base.enabled = true;
		this.UpdatePosition();
		if (SettingManager.IsNoteAnim && this.animationBeat != null)
		{
			this.animationBeat.enabled = true;
			this.animationBeat[this.animationBeat.clip.name].speed = MonoSingleton<InitTutoPatternPlayer>.Instance.Tempo / 60f;
			this.animationBeat[this.animationBeat.clip.name].time = this.animationBeat[this.animationBeat.clip.name].length * MonoSingleton<InitTutoPatternPlayer>.Instance.CurBeat01;
			this.animationBeat.Play();
		}
	}
	public override void Stop()
	{
		if (SettingManager.IsNoteAnim && this.animationBeat != null)
		{
			this.animationBeat.Stop();
			this.animationBeat.enabled = false;
		}
		base.enabled = false;
		this._localPosition = InitTutoNoteObject.hidePos;
	}
}
