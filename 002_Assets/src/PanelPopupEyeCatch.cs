/*
 * Shows a loading screen for an eye-catch type, with a progress bar and a rotating background
 * image. SetData must run first. It pulls the image lists and the minimum display time from
 * XtsDataManager and resets the bar. OnIn then hooks EyeCatchManager's text and completion events
 * and starts two coroutines: one cycles the images and one fills the bar over minTime. Complete
 * holds the screen until minTime has passed since OnIn, then calls OutNow. Finished image loads
 * come back through LoadedImage, which falls back first to an init image and then to a built-in
 * texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CommonDefine;
using BaseCommon;

//---------------------------------------------------------------------------------------------------
// public : EyeCatch List Setting Info
//---------------------------------------------------------------------------------------------------
public class PanelPopupEyeCatch : UIPopupPanel 
{
	//---------------------------------------------------------------------------------------------------
	// GameObject Info
	//---------------------------------------------------------------------------------------------------
	public	GameObject	goProgress;			// Progress Object

	//---------------------------------------------------------------------------------------------------
	// Widget Info
	//---------------------------------------------------------------------------------------------------
	public	UILabel		labelProgressText;		// Progress Text
	public	UILabel		labelProgressValue;		// Progress Value

	public	UISprite	sprProgress;			// Progress

	public	UITexture	textureBack;			// Back Image

	/// <summary>
	/// SetData overwrites this with the per-type value. It is both the automatic fill duration and
	/// the minimum on-screen time, measured from startTime.
	/// </summary>
	private	float		minTime		= 5f;	// Progress Min Time
	private	float		startTime;
	/// <summary>
	/// Holds 0 before each load request. LoadedImage sets it to 1 after retrying with an init
	/// image, so a second empty result goes to the built-in fallback instead.
	/// </summary>
	private	int 		m_loadState 		= 0;

	//---------------------------------------------------------------------------------------------------
	// Data Info
	//---------------------------------------------------------------------------------------------------
	private List<BaseEyecatch> 		m_listEyeCatch 		= new List<BaseEyecatch>(); 		// EyeCatch List Data
	private List<BaseEyecatch> 		m_listInitEyeCatch 	= new List<BaseEyecatch>();
	/// <summary>
	/// Index into m_listInitEyeCatch that steps along with the main image index in
	/// loopTextureChange and wraps at m_initMaxCount.
	/// </summary>
	private int						m_initCount 		= 0;
	private int						m_initMaxCount		= 0;

	public void SetData(EyeCatchType _type)
	{
		// Clear
		m_listEyeCatch.Clear();

		m_listInitEyeCatch.Clear();
		
		// Data Setting
		m_listEyeCatch = MonoSingleton<XtsDataManager>.Instance.GetEyeCatch( (int)_type );

		m_listInitEyeCatch = MonoSingleton<XtsDataManager>.Instance.GetInitEyeCatch();

		minTime = MonoSingleton<XtsDataManager>.Instance.GetEyeCatchMinTime( (int)_type );

		// Text & Progress Setting 	
		labelProgressText.text	 	= Localization.Get( "EYECATCH_LOADING_DEFAULT");
		labelProgressValue.text		= "0%";
		sprProgress.fillAmount		= 0f;

		// Random
		if( m_listEyeCatch.Count > 0 )
		{
			// The first entry decides the mode for the whole list. A nonzero EyeCatchImgRnd sorts
			// the list by that value. Zero reverses the first k entries, with k drawn from 0 to
			// Count-1: for example, 4 entries with k = 3 turn [a,b,c,d] into [c,b,a,d], and k of 0
			// or 1 leaves the order unchanged.
			if( m_listEyeCatch[0].EyeCatchImgRnd != 0 )
			{
				// Ascending order based on EyeCatchImgRnd
				m_listEyeCatch.Sort(delegate(BaseEyecatch left, BaseEyecatch right) 
				{
			    	return left.EyeCatchImgRnd.CompareTo(right.EyeCatchImgRnd);
				});
			}
			else
			{
				// Random
				m_listEyeCatch.Reverse( 0, UnityEngine.Random.Range( 0, m_listEyeCatch.Count ) ); // List Shuffle
			}
			
		}

		// The init list gets the same partial reversal.
		if( m_listInitEyeCatch.Count > 0 )
		{
			// Random
			m_listInitEyeCatch.Reverse( 0, UnityEngine.Random.Range( 0, m_listInitEyeCatch.Count ) ); // List Shuffle
		}

		m_initCount		= 0;
		// Cached so that loopTextureChange skips stepping m_initCount when the init list is empty,
		// which avoids a modulo by zero.
		m_initMaxCount 	= m_listInitEyeCatch.Count;

		// Gives the background a non-null texture, which loopTextureChange requires before it
		// issues any load.
		textureBack.mainTexture = Resources.Load ( "EyeCatch/EyeCatch_Default" ) as Texture;

	}

	public void ImmedatleyOff()
	{
		// Leaves at once, without the minTime hold that Complete applies.
		OutNow();
	}

	//---------------------------------------------------------------------------------------------------
	// Progress Setting Event
	//---------------------------------------------------------------------------------------------------
	public void Complete()
	{
	    // The fill coroutine is started by name, so stopping it by the same string halts the
	    // running fill before a new one starts.
	    StopCoroutine( "autoFillProgress" );
		
		float elapsedTime = TimeHelper.realtimeSinceStartup -  startTime;

		if( sprProgress.fillAmount != 1f)
		{
			sprProgress.fillAmount 	= 1f;
			labelProgressValue.text = "100%";
		}
       
		// Example: with minTime 5, a Complete after 3 seconds holds the screen 2 more seconds
		// before OutNow; a Complete after 7 seconds holds it 0.5 seconds.
		if( elapsedTime > minTime )
		{
			// The bar is already at 1 here, so the restarted fill lerps from 1 to 1 and only
			// rewrites the percentage label during the hold.
			StartCoroutine( "autoFillProgress",0.5f );
			Invoke( "OutNow",0.5f );
		}
		else
		{
			StartCoroutine( "autoFillProgress", minTime - elapsedTime );
			Invoke( "OutNow", minTime - elapsedTime );
		}
	}

	IEnumerator autoFillProgress( float _duration )
	{
		float timer = 0f;
		float startValue =  sprProgress.fillAmount;

		while( timer < 1f )
		{
			// Each frame adds fixedDeltaTime/_duration, so the bar fills in about
			// _duration/fixedDeltaTime frames. A zero duration gives an infinite step, and
			// Mathf.Lerp clamps it, so the bar fills in one frame.
			timer += TimeHelper.fixedDeltaTime /  _duration;
			sprProgress.fillAmount = Mathf.Lerp( startValue, 1f, timer );
			// The percentage is the fill times 100, truncated and clamped to 0–100; a fill of
			// 0.456 shows 45.
			labelProgressValue.text = Localization.Get("NumberPercent",Mathf.Clamp( (int)(((float)sprProgress.fillAmount/1) * 100), 0, 100));


			yield return null;
		}
	}

	void LoadedImage(Object _obj)
	{
		Texture texture = (Texture)_obj;

		// On the first empty result while init images exist, this retries once with the current
		// init image. m_loadState stops later empty results from retrying again.
		if(texture == null && m_listInitEyeCatch.Count != 0 && m_loadState == 0)
		{
			// Init Load Setting
			m_loadState = 1;

			MonoSingleton<ResourceManager>.Instance.LoadEyeCatchInitTexture( m_listInitEyeCatch[m_initCount].EyeCatchAsset, LoadedImage );

			return;
		}
		
		if( texture == null )
		{
			// Last fallback when no usable texture came back.
			texture = Resources.Load( "EyeCatch/EyeCatch_101/EyeCatch_101" ) as Texture;
		}

		textureBack.mainTexture = texture;
	}

	//---------------------------------------------------------------------------------------------------
	// State Text Event
	//---------------------------------------------------------------------------------------------------
	void TextState(TextData _data)
	{
		SetProgress( _data.progress , _data.text );
	}

	void SetProgress( float _value, string _text )
	{
		sprProgress.fillAmount			=  _value;
		labelProgressText.text		    =  _text;
		// Uses the same truncate-and-clamp as autoFillProgress. While that coroutine runs, it
		// rewrites the bar from its own lerp on the next frame.
		labelProgressValue.text			= 	Localization.Get("NumberPercent",Mathf.Clamp( (int)(((float)_value /1) * 100), 0, 100));
	}

	//---------------------------------------------------------------------------------------------------
	// base class event
	//---------------------------------------------------------------------------------------------------
	protected override void OnIn(bool isFirstCall)
	{
		// Instance_noneCreate checks for the manager without creating it, so the events are hooked
		// only when the manager already exists.
		if( MonoSingleton<EyeCatchManager>.Instance_noneCreate != null )
		{
			EyeCatchManager.eventText += TextState;
			EyeCatchManager.eventComplete += Complete;
		}
		// Marks the start of the minTime window that Complete measures against.
		startTime = TimeHelper.realtimeSinceStartup;

		if( gameObject.activeSelf == false )
			gameObject.SetActive( true );

		// Image Play 
		StartCoroutine( "loopTextureChange", 0 );
		// Progress Fill Play
		StartCoroutine( "autoFillProgress", minTime );
	}

    protected override void OnOut()
    {
    	if( MonoSingleton<EyeCatchManager>.Instance_noneCreate != null )
		{
	    	EyeCatchManager.eventText -= TextState;
	    	EyeCatchManager.eventComplete -= Complete;
	    }

		// After unhooking the events, tells the manager to turn the eye-catch off.
		if( MonoSingleton<EyeCatchManager>.Instance_noneCreate != null )
		{
			MonoSingleton<EyeCatchManager>.Instance_noneCreate.OffEyeCatch();
		}

		StopCoroutine( "loopTextureChange" );
		StopCoroutine( "autoFillProgress" );

        // Data Clear
		m_listEyeCatch.Clear();

		// Dropping the texture reference first lets UnloadUnusedAssets free the loaded images.
		textureBack.mainTexture = null;
		Resources.UnloadUnusedAssets();
    }
  	
  	//---------------------------------------------------------------------------------------------------
	// Coroutine Method
	//---------------------------------------------------------------------------------------------------
	IEnumerator loopTextureChange( int _index )
	{
		if( m_listEyeCatch.Count > 0 )
		{
			while (true)
			{  
				// Loads are issued only while a background texture is set, which is from SetData
				// until OnOut clears it.
				if( textureBack.mainTexture != null )
				{
					// Re-arms LoadedImage's single init-image retry for this load.
					m_loadState = 0;
					// Entries that pass the IsFlag test load the current init image instead of
					// their own asset. Other entries cancel any pending reservation for
					// LoadedImage before reserving their own asset.
					if( m_listEyeCatch[_index].IsFlag.BoolToInt() )
					{
						MonoSingleton<ResourceManager>.Instance.LoadEyeCatchInitTexture( m_listInitEyeCatch[m_initCount].EyeCatchAsset, LoadedImage );
					}
					else
					{
						// 대기(Cancel) 취소
						MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadedImage);

						// 대기(Reserve)
						MonoSingleton<ResourceManager>.Instance.LoadEyeCatchTexture( m_listEyeCatch[_index].EyeCatchAsset, LoadedImage );
					}

				}

				// Each image stays for its own EyeCatchDelayTime, in seconds, before the next
				// load.
				yield return new WaitForSeconds( m_listEyeCatch[_index].EyeCatchDelayTime ); // Seconds

				// Wraps through the list; with 3 entries the index runs 0, 1, 2, 0.
				_index = ++_index % m_listEyeCatch.Count;
				if( m_initMaxCount > 0 )
					m_initCount = ++m_initCount % m_initMaxCount;

			}	
		}
	}
}
