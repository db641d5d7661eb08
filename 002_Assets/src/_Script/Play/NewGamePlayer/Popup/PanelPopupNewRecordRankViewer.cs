/*
 * Base popup that shows a short ranking list and animates the player's row from an old slot to a
 * new one. Awake records each row's resting local position. A subclass SetData must fill
 * objRankingDatas and the four protected rank fields before the popup comes in, because OnIn
 * starts rankUpAnim, which reads them. The animation enlarges the row at the before position and
 * slides it up to the current position. It then shrinks the row while moveDown shifts the rows in
 * between down one slot, and finally writes the new rank into it.
 */
using UnityEngine;
using System.Collections;
using ZenvoNia.Common;
using System.Collections.Generic;

public class PanelPopupNewRecordRankViewer : UIPopupPanel
{
	protected const int viewMaxCount = 5;

	public UILabel  	lblLeague;
	public UISprite 	sprLeague;
	public UILabel		lblTime;

	public UILabel		lblSingleHead;

	public GameObject 	objScoreRank;
	public GameObject	objSingleRank;

	public UILabel		lblOk;
	public UILabel		lblImpress;

	public UIObjectRankingItem[]	objRankingDatas;
	public Transform[]				objRankingTrans;

	public GameObject			btnOK;
	public GameObject 			btnImpress;

	public UIObjectRankUpMusicInfo 		albumData;
	public UIObjectShareGift 			objShareGift;

	public AnimationCurve scaleUpAnim = AnimationCurve.Linear(0,0,1,1);
	public AnimationCurve scaleDownAnim = AnimationCurve.Linear(0,0,1,1);
	public AnimationCurve moveUpAnim = AnimationCurve.Linear(0,0,1,1);
	public AnimationCurve moveDownAnim = AnimationCurve.Linear(0,0,1,1);

	public Vector3	vecScaleUpSize = Vector3.one;
	public float fScaleUpDuration = 0.5f;
	public float fScaleDownDuration = 0.5f;
	public float fMoveUpDuration = 0.5f;
	public float fMoveDownDuration = 0.5f;

	/// <summary>
	/// Resting positions taken in Awake; a row moving down from slot i goes to the stored position
	/// of slot i + 1.
	/// </summary>
	List<Vector3> m_listVecRankPosition = new List<Vector3>();

	public AudioClip clipHighRankUp;


	/// <summary>
	/// When set, the popup closes right after coming in and skips the animation.
	/// </summary>
	public bool isOut;

	/// <summary>
	/// Slot numbers, 0 being the top visible row, where the player's row starts and ends; the Index
	/// pair holds the actual ranks.
	/// </summary>
	protected int m_beforeMyRankPosition;
	protected int m_currentMyRankPosition;
	protected int m_beforeMyRankIndex;
	protected int m_currentMyRankIndex;

	void Awake()
	{
		if( btnOK != null ) UIEventListener.Get( btnOK ).onClick = OnClickFunction;
		if( btnImpress != null ) UIEventListener.Get( btnImpress ).onClick = OnClickFunction;

		for(int i = 0; i < objRankingTrans.Length; i++)
		{
			m_listVecRankPosition.Add(objRankingTrans[i].localPosition);
		}
	}

	public virtual void SetData( BaseNotify notify )
	{

	}

	void OnClickFunction( GameObject go )
	{
		if( btnOK == go )
		{
			Out();
		}
		else if( btnImpress == go )
		{
			// Boasting needs profile mode; in other modes a guest message box is shown instead.
			if (Singleton<AccountManager>.Instance.GameMode == RCommon.eLoginMode.ProfileMode)
			{
				KaKaoAppFriendBoast();
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
					Localization.Get( "MessageBox_GuestMode_Boast" ) ,
					null , 
					null );
			}
		}
	}

	private void KaKaoAppFriendBoast()
	{
		PanelPopupFriendBoast _popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupFriendBoast>( "PanelPopupFriendBoast" );
		// The boast carries the in-game player's current score.
		_popup.SetNewRecord = MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int;
		UIPopupPanelManager.PlayPopup( _popup );
	}

	protected override void OnFocus()
	{
		if( objShareGift != null )
		{
			objShareGift.Show();
		}
	}

	protected override void OnIn ( bool isFirstCall )
	{
		OnInSubEvent();

		if( objShareGift != null )
		{
			objShareGift.Show();
		}

		// OnInSubEvent and the share gift have already run even when the popup closes straight
		// away.
		if(isOut)
		{
			Out();
			return;
		}

		StartCoroutine("rankUpAnim");
	}

	protected override void OnOut()
	{
		OnOutSubEvent();
	}

	#region [ override methods ]

	protected virtual void OnInSubEvent()
	{

	}

	protected virtual void OnOutSubEvent()
	{

	}

	#endregion

	IEnumerator rankUpAnim()
	{
		// 1프레임 쉰다.(아이템의 갱신이 한프레임 늦음)
		yield return null;

		float timer = 0f;
		float duration = 0f;
		Transform target = objRankingTrans[m_beforeMyRankPosition];
		// 스케일이 커지면서 이전 랭커보다 높게 보이도록

		UIPanel _panel = target.GetComponent<UIPanel>();
		// Raising the row's panel depth draws it above the neighbours it passes.
		_panel.depth = _panel.depth + 1;

		duration = fScaleUpDuration;
		while(timer < 1.0f)
		{
			// timer is progress from 0 to 1, and each frame adds TimeHelper.fixedDeltaTime /
			// duration.
			timer += TimeHelper.fixedDeltaTime / duration;
			target.localScale = moveLinear(Vector3.one, vecScaleUpSize, scaleUpAnim.Evaluate(timer));
			yield return null;
		}

		// The last step can overshoot 1, so the end value is set exactly.
		target.localScale = vecScaleUpSize;

		// 단순 스왑 처리
		// 실행할 필요가 없다면 패스
		if(m_currentMyRankPosition != m_beforeMyRankPosition)
		{
			timer = 0f;	
		}
		
		// Duration grows with the slots travelled, so two slots take twice fMoveUpDuration. When
		// the positions are equal, timer was not reset and is still at 1 or more, so the loop is
		// skipped and the zero duration never divides.
		duration = fMoveUpDuration * (m_beforeMyRankPosition - m_currentMyRankPosition);
		while(timer < 1.0f)
		{
			timer += TimeHelper.fixedDeltaTime / duration;
			target.localPosition = moveLinear(m_listVecRankPosition[m_beforeMyRankPosition], m_listVecRankPosition[m_currentMyRankPosition], moveUpAnim.Evaluate(timer));
			yield return null;
		}

		target.localPosition = m_listVecRankPosition[m_currentMyRankPosition];


		// 내려가면서 줄어드는 처리
		timer = 0f;
		duration = fScaleDownDuration;
		
		// moveDown runs alongside the shrink, so the neighbouring rows slide down while the
		// player's row settles.
		StartCoroutine("moveDown");

		while(timer < 1.0f)
		{
			timer += TimeHelper.fixedDeltaTime / duration;
			target.localScale = moveLinear(vecScaleUpSize, Vector3.one, scaleDownAnim.Evaluate(timer));
			yield return null;
		}

		target.localScale = Vector3.one;

		// Rank 정보 갱신
		RankingItemData data = objRankingDatas[m_beforeMyRankPosition].GetData();
		data.rank = m_currentMyRankIndex;
		objRankingDatas[m_beforeMyRankPosition].SetData(data, true, true);
		objRankingDatas[m_beforeMyRankPosition].OnRankUpEffect();

		// Rank가 높으면 팡파레.
		if(m_currentMyRankIndex < 4)
		{
			// Only ranks 1 to 3 get the fanfare.
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(clipHighRankUp);
		}
	}

	IEnumerator moveDown()
	{
		float timer = 0f;
		while(timer < 1.0f)
		{
			timer += TimeHelper.fixedDeltaTime / fMoveDownDuration;

			// Each row between the new slot and the old one moves to the resting position of the
			// slot below it.
			for(int i = m_currentMyRankPosition; i < m_beforeMyRankPosition; i++)
			{
				objRankingTrans[i].localPosition = moveLinear(m_listVecRankPosition[i], m_listVecRankPosition[i + 1], moveDownAnim.Evaluate(timer));				
			}
			yield return null;
		}

		// Update하다가 프레임 놓칠수 있기 때문에 다시 set
		for(int i = m_currentMyRankPosition; i < m_beforeMyRankPosition; i++)
		{
			objRankingTrans[i].localPosition = m_listVecRankPosition[i + 1];		
		}
	}

	/// <summary>
	/// Unclamped interpolation: curve values outside 0..1 overshoot the start or end.
	/// </summary>
	Vector3 moveLinear(Vector3 start, Vector3 end, float timer)
	{
		return (end - start) * timer + start;
	}

	float moveLinear(float start, float end, float timer)
	{
		return (end - start) * timer + start;
	}
}
