/*
 * Shows the grade, the all-combo mark, the new-record mark and the score from a GameData, and
 * closes itself as soon as its in-animation ends.
 */
using UnityEngine;

public class PanelPopupSingleRankingResultSuccessFirst : UIPopupPanel
{
	// Grade
	public UISprite sprGrade;            // グレード表示
	// All Combo表示
	public GameObject goAllCombo;
	// ハイスコア
	public GameObject goHighScore;

	// Score
	public UILabel labelScore;

	// グレード音
	public AudioClip[] audioGradeClip;

	protected override void OnAniEnd(bool isInAni)
	{
		if (isInAni)
		{
			Out();
		}
	}

	/// <summary>
	/// grade.Int indexes both GRADE_ICON_NAMES and audioGradeClip, so the clip array needs an entry
	/// for every grade. When the level is not campaign-playable, icon index 0 is shown and no sound
	/// plays.
	/// </summary>
	public void SetData(GameData _data)
	{
        //  キャンペーンモードで遊べるなら
        if (Singleton<AccountManager>.Instance.IsCampaignPlayable(_data.beforelevel.Int))
        {
            //	ランクアイコン
            sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[_data.grade.Int];

            //	Grade別Sound
            MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioGradeClip[_data.grade.Int]);
        }

        //  チュートリアルモードだったら、ランクをSSSにして出す
        else
        {
            sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[0];
        }
	
		//　All Combo表示
		goAllCombo.SetActive( _data.judgmentCount[2].Int == 0 );

		//	ハイスコア
		goHighScore.SetActive( _data.isNewRecord.ToBoolean() );

		//	スコア
		labelScore.text = Localization.Get("Number", _data.score.Int);
	}
}
