using System;
using System.Collections.Generic;
using UnityEngine;
public class StageAlbumBGObject : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer[] texBG;
	[SerializeField]
	private Animation aniBG;
	private static string[] BG_ANI_NAMES = new string[]
	{
		string.Empty,
		"StageBackAlbum1",
		"StageBackAlbum2"
	};
	public void LoadBG(string data_name, CommonDefine.BGAnimationType type)
	{
		// Low device mode sets only the first background renderer and plays no background
		// animation.
		if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LowDeviceMode))
		{
			this.texBG[0].gameObject.SetActive(true);
			this.texBG[0].sprite = MonoSingleton<ResourceManager>.Instance.GetAlbumBGImage(data_name);
		}
		else
		{
			// An empty name hides every renderer, but the animation for the type still plays.
			if (!string.IsNullOrEmpty(data_name))
			{
				for (int i = 0; i < this.texBG.Length; i++)
				{
					this.texBG[i].gameObject.SetActive(true);
					this.texBG[i].sprite = MonoSingleton<ResourceManager>.Instance.GetAlbumBGImage(data_name);
				}
			}
			else
			{
				for (int j = 0; j < this.texBG.Length; j++)
				{
					this.texBG[j].gameObject.SetActive(false);
				}
			}
			// BG_ANI_NAMES is indexed directly by the enum value, so its order must match
			// BGAnimationType.
			this.aniBG.Play(StageAlbumBGObject.BG_ANI_NAMES[(int)type]);
		}
	}
}
public class StageBG : MonoBehaviour
{
	[SerializeField]
	private StageAlbumBGObject scriptAlbumBG;
	[SerializeField]
	private GameObject objDefault;
	private void Start()
	{
		this.ApplyBGType();
	}
	private void ApplyBGType()
	{
		CommonDefine.BGModeType currBGMode = MonoSingleton<InGamePlayer>.Instance.GetCurrBGMode();
		string modeBGData = MonoSingleton<XtsDataManager>.Instance.GetModeBGData((int)currBGMode);
		// Mode data "None" means the selected song's album background is used instead of the
		// default stage.
		if (!string.IsNullOrEmpty(modeBGData) && modeBGData == "None")
		{
			XtsDataManager.MusicInfo sdata;
			MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out sdata);
			this.objDefault.SetActive(false);
			this.scriptAlbumBG.gameObject.SetActive(true);
			this.scriptAlbumBG.LoadBG(sdata.strAlbumBackAsset, sdata.eBGAniType);
		}
		else
		{
			this.objDefault.SetActive(true);
			this.scriptAlbumBG.gameObject.SetActive(false);
		}
	}
}
public class StageObject : MonoBehaviour
{
	private const int startFever = 4;
	private const int successFever = 4;
	private const int failFever = 0;
	public Animation[] animationObject;
	public GameObject[] feverObject;
	public GameObject[] allBackObject;
	private int m_currentFever;
	private void OnEnable()
	{
		GameStateManager.eventClear += new Action(this.OnSuccessGame);
		GameStateManager.eventFailed += new Action(this.OnFailGame);
	}
	private void OnDisable()
	{
		GameStateManager.eventClear -= new Action(this.OnSuccessGame);
		GameStateManager.eventFailed -= new Action(this.OnFailGame);
	}
	private void Start()
	{
		this.Fever(4);
	}
	public void Fever(int fever)
	{
		// The level is clamped to 1..Length+1, so the first object always stays on. With 3
		// objects, Fever(0) shows only index 0 and Fever(4) shows all three.
		fever = Mathf.Clamp(fever, 1, this.feverObject.Length + 1);
		for (int i = 0; i < this.feverObject.Length; i++)
		{
			if (!(this.feverObject[i] == null))
			{
				this.feverObject[i].SetActive(i <= fever - 1);
			}
		}
		this.m_currentFever = fever;
	}
	public void ShowDown()
	{
		GameObject[] array = this.allBackObject;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			gameObject.SetActive(false);
		}
		this.Fever(0);
	}
	private void OnSuccessGame()
	{
		this.Fever(4);
	}
	private void OnFailGame()
	{
		this.ShowDown();
	}
}
public class TimeLine : MonoBehaviourObject
{
	/// <summary>
	/// isPressed is true only on the frame the touch began. isPress is true while the finger is
	/// down.
	/// </summary>
	public struct TouchInfo
	{
		public bool isPressed;
		public bool isPress;
		public float track;
		public TouchInfo(bool _isPressed, bool _isPress, float _track)
		{
			this.isPressed = _isPressed;
			this.isPress = _isPress;
			this.track = _track;
		}
	}
	public LayerMask timeLineLayerMask;
	public Transform noteStartPosition;
	public Transform noteEndStartPosition;
	public Transform noteEndEndPosition;
	private Camera m_mainCamera;
	private List<TimeLine.TouchInfo> m_vTouchInfo = new List<TimeLine.TouchInfo>();
	private int m_lastUpdate;
	private List<Transform> m_vNoteEndPosition = new List<Transform>();
	private static TimeLine s_instance;
	public static TimeLine Instance
	{
		get
		{
			return TimeLine.s_instance;
		}
	}
	private void Awake()
	{
		// The most recent Awake becomes the static instance.
		TimeLine.s_instance = this;
		this.m_mainCamera = Camera.main;
		this.MakeEndPosition();
	}
	private void Update()
	{
		this.m_lastUpdate++;
		this.UpdateTouch();
	}
	private void MakeEndPosition()
	{
		int num = CommonDefine.track_userplay.Length;
		Vector3 a = this.noteEndStartPosition.position - this.noteStartPosition.position;
		Vector3 a2 = this.noteEndEndPosition.position - this.noteStartPosition.position;
		this.m_vNoteEndPosition.Clear();
		for (int i = 0; i < num; i++)
		{
			GameObject obj = new GameObject();
			obj.name = i.ToString();
			Transform transform = obj.transform;
			transform.parent = this._transform;
			// End points are spread from noteEndStartPosition to noteEndEndPosition. With 4
			// tracks, t is 0, 1/3, 2/3 and 1.
			float t = (float)i / (float)(num - 1);
			// The offsets are slerped around noteStartPosition, so end points lie on an arc rather
			// than a straight line.
			transform.position = Vector3.Slerp(a, a2, t) + this.noteStartPosition.position;
			transform.localScale = this.noteEndStartPosition.localScale;
			transform.rotation = Quaternion.Lerp(this.noteEndStartPosition.rotation, this.noteEndEndPosition.rotation, t);
			this.m_vNoteEndPosition.Add(transform);
		}
	}
	private void UpdateTouch()
	{
		this.m_vTouchInfo.Clear();
		Touch[] array = Input.touches;
		int num = array.Length;
		Touch t = default(Touch);
		for (int i = 0; i < num; i++)
		{
			t = array[i];
			TimeLine.TouchInfo touchInfo = this.MakeTouchInfo(t);
			// Ended and cancelled touches are dropped, so the list holds only touches that are
			// down this frame.
			if (touchInfo.isPress || touchInfo.isPressed)
			{
				this.m_vTouchInfo.Add(touchInfo);
			}
		}
	}
	private TimeLine.TouchInfo MakeTouchInfo(Touch t)
	{
		bool isPressed = false;
		bool isPress = false;
		switch (t.phase)
		{
		case TouchPhase.Began:
			isPressed = true;
			isPress = true;
			break;
		case TouchPhase.Moved:
		case TouchPhase.Stationary:
			isPressed = false;
			isPress = true;
			break;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			isPressed = false;
			isPress = false;
			break;
		}
		return this.MakeTouchInfo(isPressed, isPress, t.position);
	}
	private TimeLine.TouchInfo MakeTouchInfo(bool isPressed, bool isPress, Vector3 screenPosition)
	{
		if (!isPressed && !isPress)
		{
			return new TimeLine.TouchInfo(isPressed, isPress, 0f);
		}
		Ray ray = this.m_mainCamera.ScreenPointToRay(screenPosition);
		return new TimeLine.TouchInfo(isPressed, isPress, this.PositionToTrack(ray.origin));
	}
	public Vector3 TrackToPosition(float track)
	{
		int num = (int)track;
		int count = this.m_vNoteEndPosition.Count;
		// The cast truncates toward zero, so a track of -0.5 maps to 0. Anything at or past the
		// last index returns the last end point.
		num = Mathf.Clamp(num, 0, this.m_vNoteEndPosition.Count);
		if (num >= count - 1)
		{
			return this.m_vNoteEndPosition[count - 1].position;
		}
		return Vector3.Lerp(this.m_vNoteEndPosition[num].position, this.m_vNoteEndPosition[num + 1].position, track - (float)num);
	}
	public void TrackToPositionAndRotation(float track, out Vector3 position, out Quaternion rotation)
	{
		int num = (int)track;
		int count = this.m_vNoteEndPosition.Count;
		num = Mathf.Clamp(num, 0, this.m_vNoteEndPosition.Count);
		if (num >= count - 1)
		{
			position = this.m_vNoteEndPosition[count - 1].position;
			rotation = this.m_vNoteEndPosition[count - 1].rotation;
		}
		else
		{
			position = Vector3.Lerp(this.m_vNoteEndPosition[num].position, this.m_vNoteEndPosition[num + 1].position, track - (float)num);
			rotation = Quaternion.Lerp(this.m_vNoteEndPosition[num].rotation, this.m_vNoteEndPosition[num + 1].rotation, track - (float)num);
		}
	}
	public float PositionToTrack(Vector3 position)
	{
		// Depth is dropped so that only the x/y distance to the end points counts.
		position.z = 0f;
		float result = 0f;
		int count = this.m_vNoteEndPosition.Count;
		int num = 0;
		// Points farther than 100 units from every end point fall back to index 0.
		float num2 = 100f;
		for (int i = 0; i < count; i++)
		{
			float num3 = Vector3.Distance(position, this.m_vNoteEndPosition[i].position);
			if (num3 < num2)
			{
				num2 = num3;
				num = i;
			}
		}
		// The nearest last point is stepped back one so that a following segment always exists.
		if (num == count - 1)
		{
			num--;
		}
		float num4 = Vector3.Angle(position - this.m_vNoteEndPosition[num].position, this.m_vNoteEndPosition[num + 1].position - this.m_vNoteEndPosition[num].position);
		// This is the signed projection of the point onto the segment toward the next end point.
		// The angle is converted from degrees to radians.
		float num5 = Vector3.Distance(position, this.m_vNoteEndPosition[num].position) * Mathf.Cos(num4 * 0.0174532924f);
		if (num == 0 && num5 < 0f)
		{
			return 0f;
		}
		if (num5 >= 0f)
		{
			float num6 = Vector3.Distance(this.m_vNoteEndPosition[num].position, this.m_vNoteEndPosition[num + 1].position);
			// With end points 1 unit apart, a point projecting 0.25 past point 2 gives 2.25, and
			// one 0.25 before it gives 1.75.
			result = (float)num + num5 / num6;
		}
		else if (num5 < 0f)
		{
			float num7 = Vector3.Distance(this.m_vNoteEndPosition[num].position, this.m_vNoteEndPosition[num - 1].position);
			result = (float)num + num5 / num7;
		}
		return result;
	}
	public bool IsPressTouch(float track)
	{
		int count = this.m_vTouchInfo.Count;
		for (int i = 0; i < count; i++)
		{
			TimeLine.TouchInfo touchInfo = this.m_vTouchInfo[i];
			// The tolerance is measured in track units.
			if (touchInfo.isPress && Mathf.Abs(touchInfo.track - track) <= (float)CommonDefine.press_touch_size)
			{
				return true;
			}
		}
		return false;
	}
	public bool IsPressedTouch()
	{
		int count = this.m_vTouchInfo.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.m_vTouchInfo[i].isPressed)
			{
				return true;
			}
		}
		return false;
	}
	public bool IsPressedTouch(float track)
	{
		int count = this.m_vTouchInfo.Count;
		for (int i = 0; i < count; i++)
		{
			TimeLine.TouchInfo touchInfo = this.m_vTouchInfo[i];
			if (touchInfo.isPressed && Mathf.Abs(touchInfo.track - track) <= (float)CommonDefine.pressed_touch_size)
			{
				return true;
			}
		}
		return false;
	}
	public Transform GetStartPoint(int track)
	{
		// All tracks share one start point, and the argument is ignored.
		return this.noteStartPosition;
	}
	public Transform GetEndPoint(int track)
	{
		return this.m_vNoteEndPosition[Mathf.Clamp(track, 0, this.m_vNoteEndPosition.Count - 1)];
	}
	public bool TryGetTouch(int idx, out float track)
	{
		// The index counts only touches kept this frame, not Input.touches.
		if (this.m_vTouchInfo.Count <= idx)
		{
			track = 0f;
			return false;
		}
		track = this.m_vTouchInfo[idx].track;
		return true;
	}
}
public class TimeLineBack : MonoBehaviour
{
}
public class Viewer : MonoBehaviour
{
}
public class WarningPlayer : MonoBehaviour
{
	public GameObject goWarning;
	private void Start()
	{
		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventWarning += new Action(this.WarningPlay);
			MonoSingleton<InGamePlayer>.Instance.eventWarningDefence += new Action(this.WarningDefence);
		}
	}
	private void OnDisable()
	{
		if (MonoSingleton<InGamePlayer>.Instance_noneCreate != null)
		{
			MonoSingleton<InGamePlayer>.Instance.eventWarning -= new Action(this.WarningPlay);
			MonoSingleton<InGamePlayer>.Instance.eventWarningDefence -= new Action(this.WarningDefence);
		}
	}
	private void WarningPlay()
	{
		// Toggling the object off and on restarts it, so a repeated warning replays even while one
		// is showing.
		this.goWarning.SetActive(false);
		this.goWarning.SetActive(true);
		this.goWarning.animation.Play("WarningTK2D");
	}
	private void WarningDefence()
	{
		this.goWarning.SetActive(false);
		this.goWarning.SetActive(true);
		this.goWarning.animation.Play("WarningCancelTK2D");
	}
}
