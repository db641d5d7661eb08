/*
 * First-time campaign success popup. SetData shows the star count and score and plays a sound
 * chosen by star count, and the popup closes itself when its intro animation ends.
 */
using UnityEngine;

public class PanelPopupCampaignResultSuccessFirst : UIPopupPanel
{
	public PanelPopupResultSuccessStar		panelpopupResultSucceeStar;
	public UILabel							labelScore;
	public AudioClip[]						audioGrade;

	protected override void OnAniEnd(bool isInAni)
	{
		if(isInAni)
		{
			this.Out();
		}
	}
	public void SetData(GameData _data)
	{
		if(this.panelpopupResultSucceeStar != null)
		{
			this.panelpopupResultSucceeStar.SetData(_data.starCount.Int);
			// starCount indexes audioGrade directly, so 3 stars needs at least four clips. The
			// sound plays only when the star panel is assigned.
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(this.audioGrade[_data.starCount.Int]);
		}
		
		this.labelScore.text					= Localization.Get("Number", _data.score.Int);
	}
}
