/*
 * Holds the result of one song play: song labels, score totals, combo, judgment counts, record and
 * rank flags, and per-character scores and deaths. Numeric values live in Utility.AntiHackInt
 * wrappers and are read and written through Int. The constructor creates the five judgment
 * counters, Clear resets values so one instance can serve play after play, and AddCharacterScore
 * and AddCharacterDie add up per-character results during play.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

//==========================
// <summary>
// 게임데이타
// </summary>
//==========================
public class GameData
{
    #region 노래 정보
    public ObscuredString songName;
    public ObscuredString singerName;
    #endregion

    //최종 점수
    public Utility.AntiHackInt score = new Utility.AntiHackInt();
    public Utility.AntiHackInt maxScore = new Utility.AntiHackInt();
    public Utility.AntiHackInt leagueScore = new Utility.AntiHackInt();
    public Utility.AntiHackInt skillBonusScore = new Utility.AntiHackInt();
    public Utility.AntiHackInt highScore = new Utility.AntiHackInt();
    public Utility.AntiHackInt combo = new Utility.AntiHackInt();
    public Utility.AntiHackInt maxCombo = new Utility.AntiHackInt();
    public Utility.AntiHackInt judgmentNoteCount = new Utility.AntiHackInt();
    /// <summary>
    /// The five slots are null until the constructor fills them, and Clear writes to every slot, so
    /// both rely on that setup.
    /// </summary>
    public Utility.AntiHackInt[] judgmentCount = new Utility.AntiHackInt[5];
    public Utility.AntiHackInt starCount = new Utility.AntiHackInt();

    /// <summary>
    /// Flags are kept as ints; Clear sets them to 0.
    /// </summary>
    public Utility.AntiHackInt isNewRecord = new Utility.AntiHackInt();
    public Utility.AntiHackInt isNewLeagueRecord = new Utility.AntiHackInt();
    public Utility.AntiHackInt isAllDie = new Utility.AntiHackInt();
    public Utility.AntiHackInt grade = new Utility.AntiHackInt();

    
    public Utility.AntiHackInt beforelevel = new Utility.AntiHackInt(); // 클했을 때 이전 레벨 

    //랭킹 승급 , 미션완료
    public Utility.AntiHackInt isRankUp = new Utility.AntiHackInt();
    public Utility.AntiHackInt isMissionComplete = new Utility.AntiHackInt();

    public Utility.AntiHackInt musicAttr = new Utility.AntiHackInt();

    //팀캐릭터별 점수
    public Dictionary<int, Utility.AntiHackInt> characterScore = new Dictionary<int, Utility.AntiHackInt>();

    //팀캐릭터 사망 유무
    public List<ObscuredInt> characterDie = new List<ObscuredInt>();

    public GameData()
    {
        for (int i = 0, nCount = judgmentCount.Length; i < nCount; ++i)
            judgmentCount[i] = new Utility.AntiHackInt();

        characterScore.Clear();
        characterDie.Clear();
    }

    /// <summary>
    /// Resets values through Int on the existing wrappers instead of creating new ones, so
    /// references to these fields stay the same objects.
    /// </summary>
    public void Clear()
    {
        score.Int = 0;
        maxScore.Int = 0;
        leagueScore.Int = 0;
        skillBonusScore.Int = 0;
        highScore.Int = 0;
        combo.Int = 0;
        maxCombo.Int = 0;
        judgmentNoteCount.Int = 0;
        starCount.Int = 0;

        for (int i = 0, nCount = judgmentCount.Length; i < nCount; ++i)
        {
            judgmentCount[i].Int = 0;
        }

        isNewRecord.Int = 0;
        isNewLeagueRecord.Int = 0;
        isAllDie.Int = 0;
        isRankUp.Int = 0;
        isMissionComplete.Int = 0;
        grade.Int = 0;
        songName = string.Empty;
        singerName = string.Empty;

        characterScore.Clear();
        characterDie.Clear();

        this.beforelevel.Int = 0;
    }

    /// <summary>
    /// Adds to an existing total or starts a new one. Example: adding 100 and then 50 for index 2
    /// leaves characterScore[2].Int at 150.
    /// </summary>
    public void AddCharacterScore(int index, int score)
    {
        if (this.characterScore.ContainsKey(index) == true)
        {
            this.characterScore[index].Int += score;
        }
        else
        {
            Utility.AntiHackInt newScore = new Utility.AntiHackInt();
            newScore.Int = score;
            this.characterScore.Add(index, newScore);
        }
    }

    public void AddCharacterDie(int index)
    {
        // A second death of the same index is not added again.
        if (this.characterDie.Contains(index) == false)
            this.characterDie.Add(index);
    }
}
