/*
 * Drives an equip score popup: SetData writes the previous team score, Play restarts the popup
 * showing that label, and AniEvent hides the popup and equip slot, plays the team star animation
 * and switches to the next-score label.
 */
using UnityEngine;

public class UIObjectEquipScoreEffect : MonoBehaviour 
{
	public UILabel labelScore;
	public UILabel lablePrevTeamScore;
	public UILabel lableNextTeamScore;
	public GameObject ItemEquipSlot;
	public Animation aniTeamStarScore;

    private int m_nextScore;

	public void Play()
	{
        // Turning the object off and then on re-runs Unity's enable callbacks, so the effect
        // restarts even if it is already showing.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
     
		lableNextTeamScore.gameObject.SetActive(false);
		lablePrevTeamScore.gameObject.SetActive(true);
	}

    public void SetData(AccountGameCharacterItem equipData, int PrevScore)
    {
        lablePrevTeamScore.text = PrevScore.ToString();
        if (equipData.BaseEquipEffect == null)
            return;
    }

	public void AniEvent()
	{
        gameObject.SetActive(false);
        ItemEquipSlot.SetActive(false);
		aniTeamStarScore.Play();
		lablePrevTeamScore.gameObject.SetActive(false);
		lableNextTeamScore.gameObject.SetActive(true);
	}
}
