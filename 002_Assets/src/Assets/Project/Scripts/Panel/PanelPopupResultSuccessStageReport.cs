/*
 * Shows a finished game's judgment report: the max combo, the counts in judgment slots 0, 1 and 2
 * as Perfect, Good and Miss, and their shares in percent. Play and ShowOut only show or hide the
 * panel's GameObject.
 */
using UnityEngine;

using RCommon;
public class PanelPopupResultSuccessStageReport : MonoBehaviour
{
    //결과창 리포트.

    public GameObject goAllCombo;               //Perfect Text
    public UILabel labelMaxCombo;               //MaxCombo Label
    public UILabel labelPerfect;                //판정 Perfect
    public UILabel labelGood;                   //판정 Good
    public UILabel labelMiss;                   //판정 Miss


    //2014.2.13 백분율 표기
    [SerializeField]
    private UILabel labelPerfectPercent;
    [SerializeField]
    private UILabel labelGoodPercent;
    [SerializeField]
    private UILabel labelMissPercent;



    public void SetData(GameData gameData)
    {
        if (goAllCombo != null)
            goAllCombo.SetActive(gameData.judgmentCount[2].Int == 0);

        if (labelMaxCombo != null)
            labelMaxCombo.text = Localization.Get("Number", gameData.maxCombo.Int);
        if (labelPerfect != null)
            labelPerfect.text = Localization.Get("Number", gameData.judgmentCount[0].Int);
        if (labelGood != null)
            labelGood.text = Localization.Get("Number", gameData.judgmentCount[1].Int);
        if (labelMiss != null)
            labelMiss.text = Localization.Get("Number", gameData.judgmentCount[2].Int);


        // Summed as double so the divisions below are floating point. When all three counts are
        // zero, total is 0 and every percentage becomes NaN.
        double total = (double)gameData.judgmentCount[0].Int + gameData.judgmentCount[1].Int + gameData.judgmentCount[2].Int;

        double checkSum = 0;
        double cPercent;

        // Perfect and Miss must be computed before Good, since Good is derived from their running
        // checkSum.
        if (labelPerfectPercent != null)
        {
            cPercent = (gameData.judgmentCount[0].Int * 100.0f) / total;
            checkSum += cPercent;
            labelPerfectPercent.text = string.Format("({0})", Localization.Get("NumberPercent00", cPercent));
        }
        if (labelMissPercent != null)
        {
            cPercent = (gameData.judgmentCount[2].Int * 100.0f) / total;
            checkSum += cPercent;
            labelMissPercent.text = string.Format("({0})", Localization.Get("NumberPercent00", cPercent));

        }
        if (labelGoodPercent != null)
        {
            // Good is the remainder, so the three shares add to 100 before formatting; for example
            // 7 Perfect, 2 Good and 1 Miss give 70 and 10, then Good 20. A missing Perfect or Miss
            // label leaves its share out of checkSum.
            cPercent = 100 - checkSum;
            labelGoodPercent.text = string.Format("({0})", Localization.Get("NumberPercent00", cPercent));
        }
    }

    public void Play()
    {
        gameObject.SetActive(true);
    }

    public void ShowOut()
    {
        gameObject.SetActive(false);
    }
}
