/*
 * Plain holder for one row of a ranking list. Clear resets the row to sentinel values, and Clone
 * builds a field-by-field copy through the full constructor.
 */
using UnityEngine;

public class RankingItemData
{
	public int rank;
	public string name;
	public int leagueIndex;
	public int score;
	public int difficulty;
	public bool isFriend;
	public string profileId;
	public string profileUrl;
    public int AllowInfo;

	public RankingItemData()
	{
		Clear();
	}
	
	public RankingItemData(int _rank, string _name, int _score, int _difficult, bool _isFriend, string _profileUrl, string _profileId, int _AllowInfo, int _leagueIndex)
	{
		rank = _rank;
		name = _name;
		score = _score;
		isFriend = _isFriend;
		difficulty = _difficult;
		leagueIndex = _leagueIndex;
		profileId = _profileId;
		profileUrl = _profileUrl;
        AllowInfo = _AllowInfo;
	}

	public static RankingItemData Get()
	{
		RankingItemData data = new RankingItemData();
		return data;
	}

	public void Clear()
	{
		// Rank, league index and difficulty use -1 to mark an unset entry, while score and
		// AllowInfo reset to 0 and strings to empty.
		rank = -1;
		name = string.Empty;
		leagueIndex = -1;
		score = 0;
		difficulty = -1;
		isFriend = false;
		profileId = string.Empty;
		profileUrl = string.Empty;
	    AllowInfo = 0;
	}

	public RankingItemData Clone()
	{
		// The argument order must match the constructor, where profileUrl comes before profileId.
		return new RankingItemData(rank, name, score, difficulty, isFriend, profileUrl, profileId, AllowInfo, leagueIndex);
	}
}
