/*
 * Shows a judgment sprite and animation for each note, puts the combo count on the label that
 * matches the judgment, and plays a throttled miss sound. The judgment object is hidden by moving
 * it to a far-off local position instead of deactivating it. A delayed ObjectOff moves it back
 * there once the length of the judgment's animation has passed.
 */
using UnityEngine;

public class InitTutoPanelJudgment : UIPopupPanel {
	private const float missSoundInterval = 5f;
	
	public Transform tJudgmentObject;
	public UISprite spriteJudgment;
	public AudioClip clipMiss;
	public UILabel[] labelCombos;

	private float m_missSoundTime;
	private bool mAwaken;
	private Vector3 hidePos = new Vector3(-1000000, 0, 0);

	// Use this for initialization
	void Awake ()
	{
		Awaken();
	}

	private void Awaken()
	{
		// The flag makes sure the first hide runs only once.
		if (mAwaken)
			return;

		tJudgmentObject.localPosition = hidePos;

		mAwaken = true;
	}

	// 판정처리
	public void SetJudgment(InitTutoInGamePlayer.EventUpdateScore evt, int combo, CommonDefine.AddEquipType noteAttr, bool isAttrSuccess, CommonDefine.SkillType skilltype)
	{
		SetCombo(evt.judgment, combo);

		// 화면뒤로 판정 처리하는 부분이 겹쳐서 실행되는 경우가 있으므로 처리
		tJudgmentObject.localPosition = Vector3.zero;
		
		Awaken();
		spriteJudgment.spriteName = CommonDefine.INGAME_JUDGMENT_ICON_NAMES[(int)evt.judgment];
		if (spriteJudgment.isChanged)
			spriteJudgment.MakePixelPerfect();

		// 판정이펙트
		_animation.Stop();
		_animation.Play(CommonDefine.INGAME_JUDGMENT_ANIM_NAMES[(int)evt.judgment]);
		
		// 하이드
		CancelInvoke("ObjectOff");
		// Cancelling first restarts the hide timer, so quick judgments in a row keep the object
		// shown until the last animation ends.
		Invoke("ObjectOff", _animation[CommonDefine.INGAME_JUDGMENT_ANIM_NAMES[(int)evt.judgment]].length);

		// 미스사운드
		if (evt.judgment == CommonDefine.Judgment.Miss)
		{
			// The sound plays on the first miss and then at most once every 5 s: a miss at 10 s
			// plays, one at 13 s is silent, and one at 15.5 s plays.
			if (m_missSoundTime == 0f || m_missSoundTime + missSoundInterval < Time.realtimeSinceStartup)
			{
				MonoSingleton<AudioManager>.Instance.PlayAudioClip(clipMiss);
				m_missSoundTime = Time.realtimeSinceStartup;
			}
		}
	}
	
	public void SetCombo(CommonDefine.Judgment judgment, int combo)
	{
		// Labels are hidden by setting their font size to zero. Only the label indexed by the
		// judgment is shown, and a miss shows none.
		ComboObjectOff();
		if (judgment != CommonDefine.Judgment.Miss)
		{
			labelCombos[(int)judgment].fontSize = 200;
			labelCombos[(int)judgment].text = string.Format("{0:n0}", combo);
		}
	}
	
	public void ComboObjectOff()
	{
		for (int i=0; i<labelCombos.Length; ++i)
			labelCombos[i].fontSize = 0;
	}

	void ObjectOff()
	{
		tJudgmentObject.localPosition = hidePos;
	}
}
