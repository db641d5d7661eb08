/*
 * Shows the equipped characters of one preset slot on a wrapping horizontal scroller, and while
 * the panel is up it restyles every item 50 times a second by its distance from the screen center.
 * The wrap content calls InitCharacter to bind a character to a recycled item. The
 * UpdateScrollDataPos coroutine drives UpdateCharCoord for each item, which sets its depth, scale,
 * height, alpha and its rim and body tint. The lifecycle overrides start and stop that coroutine
 * and show or hide the tagged background object, and two server notifications reload the data or
 * show schedule rewards.
 */
using UnityEngine;
using System.Collections;

public class PanelMyRoom : UIPopupPanel
{
	public CustomUIWrapContent wrapContent;
	public UIObjectMyRoomChar[] myRoomObjects;


    /// <summary>
    /// One tint preset; UpdateCharCoord reads the entry at mSelected_rimNumber for its start
    /// colors.
    /// </summary>
    [System.Serializable]
    public class RIM_DATA {
        public float		COLOR_CHANGE_INTERVAL 	= 1f;
        public float		COLOR_CHANGE_SPEED 		= 1f;
        public float		COLOR_DELAY_TIME		= 1f;
        public Color		RIM_START_COLOR			= Color.black;
        public Color		RIM_TARGET_COLOR		= Color.blue * 0.5f;
        public Color		CHAR_START_COLOR		= Color.white;
        public Color 		CHAR_TARGET_COLOR		= Color.blue * 0.5f;

    }


	private AccountGameCharacter[] characters;

	private Camera mUICam;
	private float mHalfCamWidth;
	private float mInversceValue;
    private int mSelected_rimNumber;
	private GameObject m3DObject;

	// 내부 애니메이션용 변수
	[SerializeField] private float MIN_POS_Y;
	[SerializeField] private float MAX_POS_Y = -40f;
	[SerializeField] private float MIN_SCALE = 0.9f;
	[SerializeField] private float MAX_SCALE = 1.2f;
	[SerializeField] private AnimationCurve Curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    [SerializeField] private AnimationCurve AlphaCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    
	[SerializeField] public System.Collections.Generic.List<RIM_DATA> rim_data = new System.Collections.Generic.List<RIM_DATA>();
    // 진행정도
    [SerializeField] private float[]    DicreaseColorValue	= new float[7] { 0, 0.7f, 0.9f, 1, 0.9f, 0.7f, 0 };
    private float mfRimColorDistance;
    private float mfCharColorDistance;
    /// <summary>
    /// Per-rank target colors, indexed by CheckPositionIndex, so there can be at most seven room
    /// objects.
    /// </summary>
    private Color[] mPositionRimColor      = new Color[7];
    private Color[] mPositionCharColor     = new Color[7];

    
	/// <summary>
	/// The camera's half width and its inverse are taken once here; UpdateCharCoord uses them to
	/// turn an on-screen x into a 0–1 distance from the center.
	/// </summary>
	void Awake()
	{
		//ngui camera를 찾아야 줌으로 찾기
		Camera ui_camera = null;
		UICamera[] Cams = GameObject.FindObjectsOfType<UICamera>();
		foreach (UICamera cam in Cams)
		{
			ui_camera = cam.gameObject.GetComponent<Camera>();
			break;
		}
		
		mUICam = ui_camera;
		mHalfCamWidth = mUICam.pixelWidth * 0.5f;
		// Halving 2/half gives 1/half, so a point at the screen edge maps to distance 1; with a
		// width of 1000, x=750 gives 250*0.002 = 0.5.
		mInversceValue = 2f / mHalfCamWidth;
		mInversceValue *= 0.5f;  // 센터 언저리에 배치되는 보정 값 확인용
		
		m3DObject = GameObject.FindWithTag("BGObject");
		
		for (int i = 0; i < myRoomObjects.Length; i++)
		{
			myRoomObjects[i].Init();
		}
	}


	void OnEnable()
	{
		wrapContent.onInitializeItem += InitCharacter;
	}

	void OnDisable()
	{
		wrapContent.onInitializeItem -= InitCharacter;
	}




	protected override void OnIn(bool isFirst)
	{
        if (ActionHandlerObject != null) {
					ActionHandlerObject.AddEvent_PresetCharacterEquip(OnResPresetCharacterEquip);
					ActionHandlerObject.AddEvent_ScheduleReward(OnResScheduleReward);
		}

		Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharClear();

		MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshInfo();
		LoadData();
		
		// Stopping by name first keeps a second loop from running; a string-started coroutine can
		// only be stopped by that same name.
		StopCoroutine("UpdateScrollDataPos");
		StartCoroutine("UpdateScrollDataPos");
		
		m3DObject.SetActive(true);
	}

	protected override void OnOut()
	{
		Clear();
	}
	
	protected override void OnLostFocus()
	{
	}

	protected override void OnFocus()
	{
		StopCoroutine("UpdateScrollDataPos");
		StartCoroutine("UpdateScrollDataPos");

		Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharClear();
		MonoSingleton<Mainmenu>.Instance.RefreshGiftBoxInfo();

		if (Singleton<LocalData>.Instance.CheckDailyShowable())
		{
			Singleton<LocalData>.Instance.SaveDailyData();
			MonoSingleton<RWebSocketClientManager>.Instance.Request_AttendanceCheckRequest();
		}
		
		m3DObject.SetActive(true);
	}


	protected override void OnRestoreForceHide()
	{
        // Re-centers on the leader and lays the items out at once, so the first frame after
        // restoring is already styled before the coroutine runs again.
        wrapContent.SetCenter(CommonDefine.character_leader_position, true);
		UpdateCharsCoord();
		base.OnRestoreForceHide();
	}

	protected override void OnForceHide()
	{
		StopCoroutine("UpdateScrollDataPos");
		m3DObject.SetActive(false);
	}

	



	public void LoadData()
	{
		wrapContent.SetCenter(CommonDefine.character_leader_position, true);
		UpdateCharsCoord();
	}

	private void Clear()
	{
		StopCoroutine("UpdateScrollDataPos");

		for (int i = 0, max = myRoomObjects.Length; i < max; i++ )
		{
			myRoomObjects[i].Clear();
		}

		m3DObject.SetActive(false);
	}

    void OnResPresetCharacterEquip(RCommon.PresetCharacterEquipNotify notify) {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify)) {
            LoadData();
        }
    }

	void OnResScheduleReward(RCommon.ScheduleRewardNotify notify) {
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify)) {
			for (int i = 0, max = myRoomObjects.Length; i < max; i++ )
			{
				// Matches by serial rather than by index, because the wrap content can show the
				// same character in more than one item and each of them gets the reward.
				if (myRoomObjects[i].CharacterData.CharacterSrl == notify.RefreshScheduleInfo.CharacterSrl) {
					myRoomObjects[i].SetScheduleReward(notify.RewardGold, notify.BonusBold);
				}
			}
		}
	}


	void InitCharacter(GameObject go, int wrapIndex, int realIndex)
	{
		// The list is fetched on the first bind and reused afterward; the modulo below needs it to
		// hold at least one character.
		if (characters == null)
			characters = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(CommonDefine.myroom_preset_slot_index.ToType<byte>());

		UIObjectMyRoomChar _char = go.GetComponent<UIObjectMyRoomChar>();
		if (_char != null)
		{
			int index;
			// Negative real indices come from scrolling left and are wrapped into range; with 3
			// characters, -1 gives (3-1)%3 = 2 and -3 gives (3-0)%3 = 0.
			if (realIndex < 0)
			{
				index = ((-realIndex)%characters.Length);
				index = (characters.Length - index) % characters.Length;
			}
			else
			{
				index = realIndex % characters.Length;
			}
			
			RefreshCharacter(_char, index);
		}
	}
	
	void RefreshCharacter(UIObjectMyRoomChar _char, int index)
	{
		_char.CharacterData = characters[index];
		_char.SetLevel(characters[index].Level);
		_char.SetName(characters[index].CharacterName);
		_char.ApplyTexture(characters[index].CharacterAssetImage);
		_char.SetGradeEffect(characters[index].GradeLevel, characters[index].BaseCharacterData.GradeMax);
		_char.SetScheduleData(Singleton<AccountScheduleManager>.Instance.GetScheduleData(characters[index].CharacterSrl), characters[index].GradeLevel);
	}
	
	
	protected IEnumerator UpdateScrollDataPos()
	{
		while (true)
		{
			UpdateCharsCoord();
			// A fixed 0.02 s interval, so items are restyled about 50 times a second rather than
			// once per frame.
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	void UpdateCharsCoord()
	{
		for (int i = 0, max = myRoomObjects.Length; i < max; i++ )
		{
			UpdateCharCoord(i);
		}
	}

	void UpdateCharCoord(int index)
	{
		Vector3 object_screen_pos = mUICam.WorldToScreenPoint(myRoomObjects[index].WorldPos);
		float distance = Mathf.Abs(object_screen_pos.x - mHalfCamWidth) * mInversceValue;
		// With 5 items, distance 0.5 gives 5-(int)2.5 = 3; only an item at distance below 1/5
		// reaches depth 5, which flags it as the centered one.
		int depth = myRoomObjects.Length - (int)(distance * myRoomObjects.Length);
		
		// Distance 0 makes curve_const 1-Curve(0), so the Lerps below pick a point between the MAX
		// values (t=0) and the MIN values (t=1).
		float curve_const = 1f - Curve.Evaluate(distance);
        float alpha_const = 1f - AlphaCurve.Evaluate(distance);
        float target_scale = Mathf.Lerp(MAX_SCALE, MIN_SCALE, curve_const);
		float target_pos_y = Mathf.Lerp(MAX_POS_Y, MIN_POS_Y, curve_const);

        int pos_index = CheckPositionIndex(index);
        
        // 현 위치에 따른 칼라 보간
        Color mColor = GetPercentColor(rim_data[mSelected_rimNumber].RIM_START_COLOR, mPositionRimColor[pos_index], DicreaseColorValue[pos_index]); 
        Color cColor = GetPercentColor(rim_data[mSelected_rimNumber].CHAR_START_COLOR, mPositionCharColor[pos_index], DicreaseColorValue[pos_index]);

        // The leftmost and rightmost ranks skip tweening, so items that wrap from one end to the
        // other jump instead of sliding across.
        bool bTween = (pos_index == 0 || pos_index == (myRoomObjects.Length - 1)) ? false : true;

        myRoomObjects[index].UpdateCoord(depth == myRoomObjects.Length, bTween,  depth, target_pos_y, target_scale, alpha_const, cColor, mColor);
	}
    
	/// <summary>
	/// Moves from start toward end by the fraction value, which is start+(end-start)*value; black
	/// to (0,0,0.5) at 0.7 gives (0,0,0.35). Alpha is always 1.
	/// </summary>
	private Color GetPercentColor(Color start, Color end, float value) {
        Vector3 pColor      = new Vector3(start.r, start.g, start.b);
        Vector3 targetColor = new Vector3(end.r, end.g, end.b);
        Vector3 dir         = (targetColor - pColor).normalized;
        float mag           = (targetColor - pColor).magnitude;          
        Vector3 vColor      = pColor + (dir * mag * value);
        return new Color(vColor.x, vColor.y, vColor.z, 1f);
    }

	/// <summary>
	/// Returns the item's left-to-right rank, counting how many items sit further left; this needs
	/// distinct x positions to give unique ranks.
	/// </summary>
	int CheckPositionIndex(int index) {
		int count = 0;
		float position = myRoomObjects[index]._position.x;
        for (int i = 0; i < myRoomObjects.Length; i++ ) {
            if (myRoomObjects[i]._position.x < position)
                count++;
        }
        
        return count;
    }
}
