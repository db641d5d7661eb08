using UnityEngine;

/// <summary>
/// 무대 위의 팀 캐릭터들. 자리(0~4)마다 InGameCharacterObject 하나.
/// 노래 시작/끝, 캐릭터별 점수, 데미지와 남은 HP(0 이면 사망), 회복, 스킬 이펙트를 해당 캐릭터에 보여준다.
/// </summary>
public class InGameCharacterObjects : MonoSingleton<InGameCharacterObjects>
{
	public InGameCharacterObject[] characterObjects;

	private AccountGameCharacter[] m_vAccountGameCharacter;
	private int m_gameCharacterCount;

	void OnDisable()
	{
		EventClear();
	}

	public void Init()
	{
		if (Singleton<GlobalData>.Instance.IsFreeSong)
		{
			m_vAccountGameCharacter = Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
		}
		else
		{
			m_vAccountGameCharacter = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex);
		}

		m_gameCharacterCount = Mathf.Min(m_vAccountGameCharacter.Length, characterObjects.Length);

		for (int i = 0; i < characterObjects.Length; i++)
		{
			characterObjects[i].gameObject.SetActive(i < m_gameCharacterCount);
		}

		PlayCharacters();

		EventClear();
		EventRegister();
	}

	// 다음 곡(코스): 캐릭터를 다시 등장시킨다.
	public void Reset()
	{
		PlayCharacters();
	}

	public void RecommendEffectOn(int idx)
	{
		if (idx >= m_gameCharacterCount) return;

		characterObjects[idx].RecommendEffectOn();
	}

	public void AttriEffectOn(int idx, CommonDefine.AddEquipType attri)
	{
		if (idx >= m_gameCharacterCount) return;

		characterObjects[idx].AttriEffectOn(attri);
	}

	private void PlayCharacters()
	{
		for (int i = 0; i < m_gameCharacterCount; i++)
		{
			characterObjects[i].Play(m_vAccountGameCharacter[i]);
		}
	}

	private void EventRegister()
	{
		if (MonoSingleton<PatternPlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart += OnGameCharacterStart;
			MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop += OnGameCharacterStop;
		}

		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventUpdateCharScore += OnUpdateCharScore;
			MonoSingleton<InGamePlayer>.Instance.eventDamage += OnDamage;
			MonoSingleton<InGamePlayer>.Instance.eventHeal += OnHeal;
		}

		SkillManager.eventSkillOn += OnSkillOn;
	}

	private void EventClear()
	{
		if (MonoSingleton<PatternPlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart -= OnGameCharacterStart;
			MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop -= OnGameCharacterStop;
		}

		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventUpdateCharScore -= OnUpdateCharScore;
			MonoSingleton<InGamePlayer>.Instance.eventDamage -= OnDamage;
			MonoSingleton<InGamePlayer>.Instance.eventHeal -= OnHeal;
		}

		SkillManager.eventSkillOn -= OnSkillOn;
	}

	private void OnGameCharacterStart(int idx, int moveIdx)
	{
		if (idx >= m_gameCharacterCount) return;

		characterObjects[idx].SingerStart();
	}

	private void OnGameCharacterStop(int idx)
	{
		if (idx >= m_gameCharacterCount) return;

		characterObjects[idx].SingerStop();
	}

	private void OnUpdateCharScore(InGamePlayer.EventUpdateCharScore evt)
	{
		characterObjects[evt.gameCharacterIdx].AddScore(evt.score, evt.noteAttr, evt.isCritical);
	}

	private void OnDamage(InGamePlayer.EventDamage evt)
	{
		characterObjects[evt.gameCharacterIdx].Miss(evt.damgePoint, Mathf.Clamp01(evt.remainHp / evt.maxHp));
	}

	private void OnHeal(InGamePlayer.EventHeal evt)
	{
		characterObjects[evt.gameCharacterIdx].Heal(evt);
	}

	private void OnSkillOn(int idx, AccountGameCharacterSkill skill)
	{
		if (idx >= m_gameCharacterCount) return;

		characterObjects[idx].PlaySkillEffect(skill);
	}
}
