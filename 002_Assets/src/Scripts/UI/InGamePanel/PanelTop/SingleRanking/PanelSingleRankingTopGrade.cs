/*
 * Places four grade markers (B, A, S and SS at indices 0 to 3) along the top gauge and lights each
 * one's clear object when the score reaches its goal. SetData reads the goal and max scores from
 * the selected song, or sums them over the course songs, then positions the markers. UpdateScore
 * checks all four against InGamePlayer's score. Each newly reached grade raises eventGradeUp and
 * replays the shared effect at that grade.
 */
using UnityEngine;
using System;

public class PanelSingleRankingTopGrade : MonoBehaviour
{
    public Transform gaugeStartPosition;
    public Transform gaugeEndPosition;

    public Transform[] transGrades;
    public GameObject[] clearGrades;
    public GameObject effectGradeOn;

    private int totalBGradeScore;
    private int totalAGradeScore;
    private int totalSGradeScore;
    private int totalSSGradeScore;

    private int totalMaxScore;

    /// <summary>
    /// Static, so listeners hear grade-ups from any instance.
    /// </summary>
    public static System.Action eventGradeUp;

    

    public void SetData()
    {
        if (Singleton<GlobalData>.Instance.IsCourse)
        {
            for (int i = 0; i < Singleton<GlobalData>.Instance.SelectCourseMusicKey.Count; i++)
            {
                XtsDataManager.MusicInfo info;
                if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectCourseMusicKey[i], out info))
                {
                    totalMaxScore += (int)info.iMaxSingleRankViewScore;
                    totalBGradeScore += (int)info.iBGradeScore;
                    totalAGradeScore += (int)info.iAGradeScore;
                    totalSGradeScore += (int)info.iSGradeScore;
                    totalSSGradeScore += (int)info.iSSGradeScore;
                }
            }
        }
        else
        {
            XtsDataManager.MusicInfo info;
            if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out info))
            {
                totalMaxScore = (int)info.iMaxSingleRankViewScore;
                totalBGradeScore = (int)info.iBGradeScore;
                totalAGradeScore = (int)info.iAGradeScore;
                totalSGradeScore = (int)info.iSGradeScore;
                totalSSGradeScore = (int)info.iSSGradeScore;
            }
        }

        InitGrade(0, totalBGradeScore, totalMaxScore);
        InitGrade(1, totalAGradeScore, totalMaxScore);
        InitGrade(2, totalSGradeScore, totalMaxScore);
        InitGrade(3, totalSSGradeScore, totalMaxScore);
    }

    public void UpdateScore()
    {
        // A zero total, as when no music info was found, skips all updates.
        if (totalMaxScore != 0)
        {
            int score = MonoSingleton<InGamePlayer>.Instance.Score;
            UpdateClear(0, score, totalBGradeScore);
            UpdateClear(1, score, totalAGradeScore);
            UpdateClear(2, score, totalSGradeScore);
            UpdateClear(3, score, totalSSGradeScore);
        }
    }

    private void InitGrade(int idx, int goalScore, int maxScore)
    {
        float ratio = 0f;
        if (goalScore == 0 || maxScore == 0)
        {
            ratio = 0f;
        }
        else
        {
            // Example: a goal of 600 out of a max of 1000 gives 0.6, placing the marker 60% of the
            // way from start to end; a zero goal or max leaves it at the start.
            ratio = (float)goalScore / (float)maxScore;
        }

        transGrades[idx].position = ((gaugeEndPosition.position - gaugeStartPosition.position) * ratio) + gaugeStartPosition.position;

        // Checks against a score of 0, so a grade whose goal is 0 counts as reached at once.
        UpdateClear(idx, 0, goalScore);
    }

    private void UpdateClear(int idx, int curScore, int goalScore)
    {
        // Only the change from unlit to reached fires the event and the effect; later calls while
        // the grade is still reached just keep it lit.
        if (!clearGrades[idx].activeSelf && curScore >= goalScore)
        {
            Utility.SafeInvoke(eventGradeUp);
            effectGradeOn.transform.position = clearGrades[idx].transform.position + Vector3.back;
            // Deactivating and then activating re-enables the effect even when it was already
            // active; it sits one unit along negative z from the grade.
            effectGradeOn.SetActive(false);
            effectGradeOn.SetActive(true);
        }
        clearGrades[idx].SetActive(curScore >= goalScore);
    }
}
