using UnityEngine;

/// <summary>
/// 노트 판정 표시: 판정 아이콘, 콤보 수, 속성 성공, 미스 대신 막아준 스킬.
/// 판정이 들어오면 스스로 켜지고, 판정 애니가 끝나면 판정 오브젝트를 숨긴다.
/// </summary>
public class PanelJudgment : UIPopupPanel
{
	private const float missSoundInterval = 5f;

	public Transform tJudgmentObject;
	public UISprite spriteJudgment;
	public UILabel[] labelCombos;		// 판정별 콤보 라벨 (Perfect, Good)
	public GameObject goAttrSuccess;	// 속성 노트 성공
	public UISprite spriteAttr;
	public GameObject goPassMiss;		// 미스를 막은 스킬
	public AudioClip clipMiss;

	private float m_missSoundTime;
	private bool mAwaken;
	private Vector3 hidePos = new Vector3(-1000000, 0, 0);

	void Awake()
	{
		Awaken();
	}

	private void Awaken()
	{
		if (mAwaken)
			return;

		tJudgmentObject.localPosition = hidePos;

		mAwaken = true;
	}

	// 판정처리
	public void SetJudgment(InGamePlayer.EventUpdateScore evt, int combo, CommonDefine.AddEquipType noteAttr, bool isAttrSuccess, CommonDefine.SkillType skilltype)
	{
		if (!_gameObject.activeSelf)
			_gameObject.SetActive(true);

		Awaken();

		SetCombo(evt.judgment, combo);

		tJudgmentObject.localPosition = Vector3.zero;

		spriteJudgment.spriteName = CommonDefine.INGAME_JUDGMENT_ICON_NAMES[(int)evt.judgment];
		if (spriteJudgment.isChanged)
			spriteJudgment.MakePixelPerfect();

		// 속성 성공
		goAttrSuccess.SetActive(isAttrSuccess && noteAttr != CommonDefine.AddEquipType.None);
		if (goAttrSuccess.activeSelf)
			spriteAttr.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(noteAttr)];

		goPassMiss.SetActive(skilltype == CommonDefine.SkillType.PassMiss);

		// 판정이펙트
		string animName = CommonDefine.INGAME_JUDGMENT_ANIM_NAMES[(int)evt.judgment];
		animation.Stop();
		animation.Play(animName);

		// 하이드
		CancelInvoke("ObjectOff");
		Invoke("ObjectOff", animation[animName].length);

		// 미스사운드
		if (evt.judgment == CommonDefine.Judgment.Miss)
		{
			if (m_missSoundTime == 0f || m_missSoundTime + missSoundInterval < Time.realtimeSinceStartup)
			{
				MonoSingleton<AudioManager>.Instance.PlayAudioClip(clipMiss);
				m_missSoundTime = Time.realtimeSinceStartup;
			}
		}
	}

	public void SetCombo(CommonDefine.Judgment judgment, int combo)
	{
		ComboObjectOff();
		if (judgment != CommonDefine.Judgment.Miss && combo > 0)
		{
			labelCombos[(int)judgment].gameObject.SetActive(true);
			labelCombos[(int)judgment].text = string.Format("{0:n0}", combo);
		}
	}

	public void ComboObjectOff()
	{
		for (int i = 0; i < labelCombos.Length; ++i)
			labelCombos[i].gameObject.SetActive(false);
	}

	void ObjectOff()
	{
		tJudgmentObject.localPosition = hidePos;
	}
}
