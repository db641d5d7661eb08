using System;
using System.Collections;
using UnityEngine;
using RCommon;

/// <summary>
/// 팝업 패널의 기본.
/// In 으로 켜지고(OnIn), Out 으로 꺼진다(OnOut, eventOut, 아웃 애니 뒤 OnStopPanel, eventStopPanel).
/// 포커스(OnFocus/OnLostFocus)와 강제 숨김(OnForceHide/OnRestoreForceHide)은 UIPopupPanelManager 가 준다.
/// 애니메이션에 "In"/"Out" 클립이 있으면 재생하고, 끝나면 OnAniEnd 를 부른다(없으면 바로 부른다).
/// </summary>
public class UIPopupPanel : MonoBehaviourObject
{
	const string ANI_IN = "In";
	const string ANI_OUT = "Out";

	// 강제 숨김 때 패널을 화면 밖으로 옮기는 거리
	public Vector3 hidePosition = new Vector3(0f, 10000f, 0f);

	[HideInInspector]
	public Action eventOut;
	[HideInInspector]
	public Action eventStopPanel;

	protected bool m_isIn = false;

	bool m_isFirstCall = true;
	bool m_isFocused = false;
	bool m_isHidden = false;
	bool m_isRestored = true;
	int m_aniSerial = 0;
	Animation m_animation;
	RServer_ActionHandler m_actionHandler;

	public bool IsIn { get { return m_isIn; } }
	public bool IsFocus { get { return m_isFocused; } }
	public bool IsHide { get { return m_isHidden; } }
	public bool IsCompleteRestoration { get { return m_isRestored; } }

	protected Animation _animation
	{
		get
		{
			if (m_animation == null)
			{
				m_animation = GetComponent<Animation>();
			}
			return m_animation;
		}
	}

	// 패널 전용 액션 핸들러: 나갈 때(Out) 놓는다
	protected RServer_ActionHandler ActionHandlerObject
	{
		get
		{
			if (m_actionHandler == null)
			{
				m_actionHandler = MonoSingleton<RWebSocketClientManager>.Instance.GetSubActionHandler();
			}
			return m_actionHandler;
		}
	}

	#region public
	public void In()
	{
		m_isIn = true;
		m_isFocused = true;
		gameObject.SetActive(true);

		bool isFirstCall = m_isFirstCall;
		m_isFirstCall = false;
		OnIn(isFirstCall);

		if (m_isIn)
		{
			PlayAni(ANI_IN, true);
		}
	}

	public void In(int depth)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = depth;
		}
		In();
	}

	public void Out()
	{
		if (m_isIn == false)
			return;

		Close();

		// eventOut 에서 다시 열렸으면 끄지 않는다
		if (m_isIn == false)
		{
			PlayAni(ANI_OUT, false);
		}
	}

	// 애니메이션 없이 바로 끈다
	public void OutNow()
	{
		if (m_isIn == false)
			return;

		Close();

		if (m_isIn == false)
		{
			++m_aniSerial;
			Stop();
		}
	}

	protected void ReleaseHandler()
	{
		if (m_actionHandler != null)
		{
			m_actionHandler.Release();
			m_actionHandler = null;
		}
	}
	#endregion

	#region UIPopupPanelManager
	internal void Focus()
	{
		if (m_isFocused)
			return;

		m_isFocused = true;
		OnFocus();
	}

	internal void LostFocus()
	{
		if (m_isFocused == false)
			return;

		m_isFocused = false;
		OnLostFocus();
	}

	internal void ForceHide()
	{
		if (m_isHidden)
			return;

		m_isHidden = true;
		m_isRestored = false;
		transform.localPosition += hidePosition;
		OnForceHide();
	}

	internal void RestoreForceHide()
	{
		if (m_isHidden == false)
			return;

		m_isHidden = false;
		transform.localPosition -= hidePosition;
		OnRestoreForceHide();
	}
	#endregion

	#region virtual
	protected virtual void OnIn(bool isFirstCall)
	{
	}

	protected virtual void OnOut()
	{
	}

	protected virtual void OnFocus()
	{
	}

	protected virtual void OnLostFocus()
	{
	}

	protected virtual void OnStopPanel()
	{
	}

	protected virtual void OnAniEnd(bool isInAni)
	{
	}

	protected virtual void OnForceHide()
	{
	}

	protected virtual void OnRestoreForceHide()
	{
		m_isRestored = true;
	}
	#endregion

	#region private
	void Close()
	{
		m_isIn = false;
		m_isFocused = false;

		if (m_isHidden)
		{
			m_isHidden = false;
			m_isRestored = true;
			transform.localPosition -= hidePosition;
		}

		OnOut();
		ReleaseHandler();
		UIPopupPanelManager.Remove(this);
		Utility.SafeInvoke(eventOut);
	}

	void PlayAni(string aniName, bool isInAni)
	{
		int serial = ++m_aniSerial;

		if (_animation != null && _animation.GetClip(aniName) != null)
		{
			_animation.Play(aniName);
			StartCoroutine(WaitAni(serial, isInAni));
		}
		else
		{
			AniEnd(isInAni);
		}
	}

	IEnumerator WaitAni(int serial, bool isInAni)
	{
		while (_animation.isPlaying)
		{
			yield return null;
		}

		if (serial == m_aniSerial)
		{
			AniEnd(isInAni);
		}
	}

	void AniEnd(bool isInAni)
	{
		OnAniEnd(isInAni);

		if (isInAni == false && m_isIn == false)
		{
			Stop();
		}
	}

	void Stop()
	{
		gameObject.SetActive(false);
		OnStopPanel();
		Utility.SafeInvoke(eventStopPanel);
	}
	#endregion
}
