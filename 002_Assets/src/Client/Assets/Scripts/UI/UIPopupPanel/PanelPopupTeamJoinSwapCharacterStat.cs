/*
 * Shows two characters' AP and HP side by side. Each stat gets an up or down arrow sprite for the
 * change from the first character to the second, or no arrow when the values are equal.
 */
using UnityEngine;

public class PanelPopupTeamJoinSwapCharacterStat : MonoBehaviour
{
	[SerializeField]
	private UILabel prevCharAp;
	[SerializeField]
	private UILabel prevCharHp;

	[SerializeField]
	private UILabel NextCharAp;
	[SerializeField]
	private UILabel NextCharHp;

	[SerializeField]
	private UISprite spriteAParrow;
	[SerializeField]
	private UISprite spriteHparrow;

	private AccountGameCharacter m_prevCharacter;
	private AccountGameCharacter m_nextCharacter;
    private readonly string m_StatUp = "IconStatUp";
    private readonly string m_StatDown = "IconStatDown";

    public void SetData(AccountGameCharacter prevCharacter, AccountGameCharacter nextCharacter) {
		m_prevCharacter = prevCharacter;
		m_nextCharacter = nextCharacter;
		UILabelSet();


	}

	void UILabelSet() {
		// The AP labels show StatSing, and the AP arrow compares StatSing as well.
		prevCharAp.text = m_prevCharacter.StatSing.ToString();
		prevCharHp.text = m_prevCharacter.StatHp.ToString();

		NextCharAp.text = m_nextCharacter.StatSing.ToString();
		NextCharHp.text = m_nextCharacter.StatHp.ToString();

		SetStatSprite(m_prevCharacter.StatSing, m_nextCharacter.StatSing, ref spriteAParrow);
		SetStatSprite(m_prevCharacter.StatHp, m_nextCharacter.StatHp, ref spriteHparrow);
	}

	/// <summary>
	/// The arrow points up when the next value is higher. Prev 120 and next 150 give IconStatUp,
	/// 150 and 120 give IconStatDown, and equal values hide the sprite.
	/// </summary>
	void SetStatSprite(int prev_stat, int next_stat,ref UISprite target_spr) {
		if (prev_stat == next_stat)
			target_spr.gameObject.SetActive(false);
		else {
			target_spr.gameObject.SetActive(true);
			target_spr.spriteName = (prev_stat < next_stat) ? m_StatUp : m_StatDown;
		}
	}

}
