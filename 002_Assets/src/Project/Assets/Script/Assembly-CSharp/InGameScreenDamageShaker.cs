/*
 * Plays the Animation on every listed object when the pattern player reports a Miss judgment.
 */
using UnityEngine;

public class InGameScreenDamageShaker : MonoBehaviour {
	public GameObject[]	go_ShakeObjects;

	void OnEnable(){
		// Checks the non-creating accessor first, so nothing is subscribed while no player exists
		// yet; OnDisable mirrors this check.
		if( MonoSingleton<PatternPlayer>.Instance_noneCreate != null )		MonoSingleton<PatternPlayer>.Instance.eventJudgment += OnShake;
	}
	void OnDisable(){
		if( MonoSingleton<PatternPlayer>.Instance_noneCreate != null )		MonoSingleton<PatternPlayer>.Instance.eventJudgment -= OnShake;
	}
	
	void OnShake( PatternEventInfo _info,CommonDefine.Judgment _judgment,CommonDefine.SkillType _skilltype ){
		if( _judgment == CommonDefine.Judgment.Miss ){
			for( int i = 0 ; i < go_ShakeObjects.Length ; i ++ ){
				go_ShakeObjects[i].animation.Play();
			}
		}
	}
}
