/*
 * In-game phases from loading through play, pause, scoring and result, with None at -1; later
 * members number on from Loading at 0.
 */
using UnityEngine;

public enum INGAMESTATE
{
	None = -1,
	Loading = 0,

	Tutorial,

	Intro,
	Reset,
	AlbumView,
	PassiveSkillOn,
	RecommendEffectOn,
	AttriEffectOn,
	ReadyPlay,

	Play,
	Pause,
	Continue,

	SongEnd,
	ReadyResult,
	Clear,
	Failed,
	Scoring,
	Reward,
	Result,

	Leave,
}
