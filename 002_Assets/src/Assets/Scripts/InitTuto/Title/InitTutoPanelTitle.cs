/*
 * Title panel whose start button, if clicked at least one second after OnIn, plays a sound, waits
 * half a second, then fades a white overlay in over half a second and calls Out one second later.
 */
using UnityEngine;
using System.Collections;

public class InitTutoPanelTitle : UIPopupPanel
{
	private const float waitTime = 1.0f;

	[SerializeField]
	GameObject btnStart;
	
	[SerializeField]
	Animation animStart;
	
	[SerializeField]
	UISprite sprBlack;
	
	float time;

	void Awake()
	{
		UIEventListener.Get(btnStart).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		sprBlack.color = Color.clear;
		
		time = Time.realtimeSinceStartup;

		animStart.Play("ScaleAlarm");
	}

	void OnClickFunction(GameObject obj)
	{
		// Clicks within waitTime of OnIn are ignored. Adding a huge offset afterwards blocks every
		// later click, even one that is not on btnStart.
		if(time + waitTime > Time.realtimeSinceStartup)	return;
		time += 10000000;

		if(btnStart == obj)
		{
			animStart.Play("ScaleAlarmOff");

			GetComponent<UIPlaySound>().Play();

			StartCoroutine("colorFillStart");
		}
	}

	IEnumerator colorFillStart()
	{
		float _timer = 0f;
		// The time from click to Out is about 0.5 + 0.5 + 1 = 2 s.
		yield return new WaitForSeconds(0.5f);
		
		while(1f > _timer)
		{
			_timer += Time.deltaTime / 0.5f;
			
			sprBlack.color = Color.Lerp(new Color(1,1,1,0), new Color(1,1,1,1), _timer);
			
			yield return null;
		}

		yield return new WaitForSeconds(waitTime);

		Out();
	}
}
