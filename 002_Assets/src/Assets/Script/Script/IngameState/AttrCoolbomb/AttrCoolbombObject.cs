/*
 * Shows an attribute burst animation at a note's track each time the in-game player reports a
 * successful attribute hit. Start hides the template animator and clones it twice into a queue.
 * Each event moves the front clone to the back and replays it, so at most two bursts run at once
 * and a third restarts the oldest. Events whose note attribute is Null are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttrCoolbombObject : MonoBehaviourObject
{
	public ParticleSystem[] particleNoteAttr;
	public tk2dSpriteAnimator sprAnim;
	Queue<tk2dSpriteAnimator> queueSprite = new Queue<tk2dSpriteAnimator>();

	void Start()
	{
		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventSuccessAttr += OnSuccessAttr;
		}

		sprAnim.gameObject.SetActive(false);

		for (int i = 0; i < 2; i++)
		{
			tk2dSpriteAnimator spr = ((GameObject)GameObject.Instantiate(sprAnim.gameObject)).GetComponent<tk2dSpriteAnimator>();
			queueSprite.Enqueue(spr);
			_transform.SetParentSaveChildLocalTranform(spr.transform);
		}
	}

	void OnDestroy()
	{
		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventSuccessAttr -= OnSuccessAttr;
		}
	}

	void OnSuccessAttr(InGamePlayer.EventSuccessAttr evt)
	{
		if (evt.patternEventInfo.noteAttr == CommonDefine.NoteAttribute.Null)
			return;

		if (queueSprite.Count != 0)
		{
			tk2dSpriteAnimator spr = queueSprite.Dequeue();
			// Turning the clone off and back on restarts it cleanly even if it is still
			// mid-animation from an earlier hit.
			spr.gameObject.SetActive(false);
			queueSprite.Enqueue(spr);

			spr.gameObject.SetActive(true);

			spr.transform.localPosition = TimeLine.Instance.TrackToPosition(evt.patternEventInfo.track);
			spr.Stop();
			spr.Play();
			spr.animation.Stop();
			spr.animation.Play(string.Format("CoolbombAttr{0}", CommonDefine.GetAttributeImageIndex(evt.patternEventInfo.noteAttr)));
		}
	}
}
