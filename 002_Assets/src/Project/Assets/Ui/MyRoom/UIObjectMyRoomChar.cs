/*
 * Displays one character in the my-room view with name, level, grade icons and a schedule panel,
 * and loads its portrait on demand. ApplyTexture(string) cancels pending loads, drops the old
 * texture and asks ResourceManager for a color and an alpha texture. LoadImage builds a material
 * for the color texture and applies the character's art offsets and size. LoadImageAlpha adds the
 * alpha texture to that material, so it relies on LoadImage having set it first. UpdateCoord
 * places, scales and fades the character, and a click either claims the schedule reward or shows
 * an empty speech.
 */
using BaseCommon;
using RCommon;
using System;
using System.Collections;
using UnityEngine;

public class UIObjectMyRoomChar : MonoBehaviourObject
{
	public UITexture textureChar;
	public UITexture textureCharBack;
	public UILabel labelName;
	public UILabel labelLevel;
	public UISprite sprGrade;
	public UISprite sprGradeShadow;
	public UISprite sprLevel;
	public Transform tLevel;

	public Animation aniGradeEffect;

	[SerializeField]
	private UIObjectSchedule scriptSchedule;
	private Transform tSchedule;

	private const string GRADE5_ANI = "GradeEffect5";
	private const string GRADE3_ANI = "GradeEffect3";
	private string m_grade_eff;

	public float fOnInterval = 1.0f;
	public float fOnDurationTime = 1.0f;
	public float fSDCharacterUIDownYvalue = 0;
	public float fSDCharacterSizePercent = 1;
	public Transform tUITrans;

	public Vector3 WorldPos
	{
		get
		{
			// Falls back to the component's own transform when _transform is null.
			return _transform != null ? _transform.position : transform.position;
		}
	}
  
    public AccountGameCharacter CharacterData { get; set; }

    private void OnEnable()
    {
        // The schedule transform is cached on the first enable; LoadImage later moves it.
        if (tSchedule == null)
            tSchedule = scriptSchedule.transform;

        // The handler is attached only while enabled, so grade sprite changes re-fit the icon
        // without leaving a handler on a disabled object.
        sprGrade.onChange += spriteChanged;
    }

    private void OnDisable()
    {
        sprGrade.onChange -= spriteChanged;
    }

    /// <summary>
    /// Only x and y of the scale change, and z keeps its value; depth and alpha apply to the
    /// character texture alone.
    /// </summary>
    public void UpdateCoord(bool show_name, bool show_grade_eff, int depth, float y_pos, float scale_value, float alpha_value, Color char_color, Color rim_color)
    {
        // name
        scriptSchedule.SetSelect(show_name);
        labelName.gameObject.SetActive(show_name);

        // character
        textureChar.depth = depth;
        textureChar.alpha = alpha_value;
        Vector3 vLocalScale = _transform.localScale;
        vLocalScale.x = scale_value;
        vLocalScale.y = scale_value;
        _transform.localScale = vLocalScale;
        Vector3 vPosition = _transform.localPosition;
        vPosition.y = y_pos;
        _transform.localPosition = vPosition;

        // Below 0.3 alpha, the character cannot be clicked and its attached UI is hidden; 0.3 and
        // above restores both.
        if (alpha_value < 0.3f)
        {
            this.collider.enabled = false;
            tUITrans.gameObject.SetActive(false);
        }
        else
        {
            this.collider.enabled = true;
            tUITrans.gameObject.SetActive(true);
        }
    }

    public void Init()
    {

    }

    public void SetLevel(int level)
    {
        labelLevel.text = level.ToString();
        // The icon step is level / 10 + 1, capped at 10: level 9 gives IconLV1, level 25 gives
        // IconLV3, and level 120 gives IconLV10.
        sprLevel.spriteName = string.Format("IconLV{0}", Mathf.Min(10, (level / 10) + 1));
    }

    public void SetGradeEffect(int grade, int max_grade)
    {
        // grade and max_grade index the icon name arrays directly and must be in range; sprGrade
        // is re-fitted in spriteChanged through its onChange hook rather than here.
        sprGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[max_grade];
        sprGradeShadow.MakePixelPerfect();

        sprGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[grade];
    }

    private void spriteChanged()
    {
        sprGrade.MakePixelPerfect();
        // After resizing, the left anchor offset is reset to 0.
        sprGrade.leftAnchor.absolute = 0;
    }

    public void Clear()
    {
        scriptSchedule.Clear();
    }

    public void SetScheduleData(AccountScheduleData data, int char_grade)
    {
        if (data == null)
            return;

        scriptSchedule.Clear();
        scriptSchedule.SetData(data, char_grade);
    }

    public void SetScheduleReward(int money, int bonus_money)
    {
        // The last argument is true when the character is almost invisible, at alpha 0.1 or lower.
        scriptSchedule.SetClickedData(money, bonus_money, (textureChar.alpha <= 0.1f));
    }

    private void OnClick()
    {
        // The collider that UpdateCoord disables at low alpha keeps this handler from being
        // reached by clicks.
        if (scriptSchedule.IsRewardGainable())
        {
            RWebSocketClientManager.Instance.Request_ScheduleRewardRequest(scriptSchedule.GetSlotData());
        }
        else
        {
            scriptSchedule.ShowEmptySpeech();
        }
    }

    public void ApplyTexture(int index)
    {
    }

    public void ApplyTexture(string file)
    {
        ExchangeTexture(file);
    }

    void ExchangeTexture(string file)
    {
        // Requesting the texture already shown does nothing, so repeated calls with the same file
        // cause no reload.
        if (textureChar.mainTexture != null && textureChar.mainTexture.name == file)
            return;

        // The image stays hidden until LoadImage runs, and pending callbacks for an earlier file
        // are cancelled so a late load cannot overwrite this one.
        textureChar.gameObject.SetActive(false);
        ResourceManager.Instance.CancelReserve(LoadImage);
        ResourceManager.Instance.CancelReserve(LoadImageAlpha);
        if (textureChar.mainTexture != null)
        {
            // 기존 텍스쳐 제거
            textureChar.mainTexture = null;
            // Unloading unused assets frees the released texture once nothing else references it.
            Resources.UnloadUnusedAssets();
        }

        // Two callbacks are passed: LoadImage receives the color texture and LoadImageAlpha the
        // alpha texture.
        ResourceManager.Instance.GetGameCharacter(file, LoadImage, LoadImageAlpha);
    }

    void LoadImage(UnityEngine.Object _obj)
    {
        Texture resTexture = _obj as Texture;
        textureChar.gameObject.SetActive(true);
        // matrial 생성
        Material resMatrial = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
        // texture main 등록
        resMatrial.SetTexture("_MainTex", resTexture);
        textureChar.material = resMatrial;

        // 캐릭터 테이블 가져와서 offset에 적용
        int? char_id = XtsDataManager.Instance.GetCharacterId(resTexture.name);
        // Art data is applied only when the texture name maps to a character id; otherwise
        // position and size keep their previous values.
        if (char_id.HasValue)
        {
            int offsetX, offsetY, Width, Height;
            XtsDataManager.Instance.GetCharacterArtData(char_id.Value, out offsetX, out offsetY, out Width, out Height);
            // The gap is taken from the old y before the texture moves, then passed with -offsetX
            // to the schedule transform's pY and sX helpers.
            float imgOffsetY_gap = textureChar.transform.localPosition.y - offsetY;
            textureChar.transform.localPosition = new Vector3(offsetX, offsetY, 0.0f);			// 캐릭터 좌표
            textureChar.width = Width;																	// 캐릭터 이미지 크기
            textureChar.height = Height;		
            tSchedule.localPosition = tSchedule.localPosition.pY(imgOffsetY_gap).sX(-offsetX);  // 스케쥴 좌표.

        }


        // CharacterData must be set before the load completes. When IsSDCharacter is false, the
        // texture scales by fSDCharacterSizePercent and the UI sits at the origin; when true, the
        // scale is 1 and the UI is offset along y by fSDCharacterUIDownYvalue.
        if(!CharacterData.IsSDCharacter)
        {
            tUITrans.localPosition = Vector3.zero;
            textureChar.transform.localScale = Vector3.one * fSDCharacterSizePercent;
        }
        else
        {
            tUITrans.localPosition = Vector3.up * fSDCharacterUIDownYvalue;
            textureChar.transform.localScale = Vector3.one;
        }

    }

    void LoadImageAlpha(UnityEngine.Object _obj)
    {
        Texture resTexture = _obj as Texture;
        // This sets the alpha on whatever material textureChar holds, which is the new one only if
        // LoadImage has already run.
        textureChar.material.SetTexture("_AlphaTex", resTexture);
    }

    public void SetName(string name)
    {
        labelName.text = name;
    }

    public void ColorOn()
    {
        // Stopping by name first keeps at most one OnColor running; OnColor waits one frame and
        // ends.
        StopCoroutine("OnColor");
        StartCoroutine("OnColor");
    }

    private IEnumerator OnColor()
    {
		yield return null;
    }
}
