/*
 * Popup listing the songs of one campaign act, with a row of act tabs paged ten at a time. Act
 * keys combine id and type as 100 × act id + type, so act 13 of type 2 is 1302. On opening, the
 * act is read from the key set through SetActKey, the song rows and the tab page holding that act
 * are built, and its tab is highlighted. Clicking a tab rebuilds only the song rows, while the
 * next and previous buttons rebuild only the tab page. Song rows and tabs are pooled: cleared
 * objects are parked under objRecvcleFactory in free queues and reused before any new clones are
 * made.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // Queue<T>, List<T>

public class PanelPopupCampaignSongListDetail : UIPopupPanel
{
	public UIScrollView									scrollSongList;
	public UIGrid										gridPanelList;
	public PanelPopupCampaignSongListDetailSongListSlot			songListSlot;

	public UIGrid										gridPanelTap;
	public PanelPopupCampaignSongListDetail_Tap					tapbtn;

	public GameObject									objRecvcleFactory;

	public GameObject									btnTapNext;
	public GameObject									btnTapPrev;

	public GameObject									btnClose;

	/// <summary>
	/// Music group keys of the act being shown.
	/// </summary>
	private List<int>									m_vActSongList;
	/// <summary>
	/// Encoded act key (100 × id + type). It must be set through SetActKey before the popup opens.
	/// </summary>
	private int											m_actkey;
	/// <summary>
	/// Act number used to choose the tab page. SetTap derives m_CurrentAct from it.
	/// </summary>
	private int											m_tapCount;
	private int 										m_minAct;
	private int											m_maxAct;
	/// <summary>
	/// First act number on the current tab page, for example 11 for the page 11–20.
	/// </summary>
	private int											m_CurrentAct;
	/// <summary>
	/// Last act number that actually got a tab on the current page. NextActTap pages forward from
	/// here.
	/// </summary>
	private int											m_LastAct;

	public List<XtsDataManager.MusicInfo>				m_listMusicInfo			= new List<XtsDataManager.MusicInfo>();
	/// <summary>
	/// The free pools hold parked objects, and the active queues hold those on screen so the clear
	/// methods can return them.
	/// </summary>
	private Queue<PanelPopupCampaignSongListDetailSongListSlot>		m_queueSongListSlot 	= new Queue<PanelPopupCampaignSongListDetailSongListSlot>();
	private Queue<PanelPopupCampaignSongListDetailSongListSlot>		m_queueActiveSongListSlot = new Queue<PanelPopupCampaignSongListDetailSongListSlot>();

	/// <summary>
	/// Tabs of the current page in display order, so index i holds act m_CurrentAct + i.
	/// </summary>
	private List<PanelPopupCampaignSongListDetail_Tap>				m_vTapbtn				= new List<PanelPopupCampaignSongListDetail_Tap>();
	private Queue<PanelPopupCampaignSongListDetail_Tap>				m_queueTapBtn			= new Queue<PanelPopupCampaignSongListDetail_Tap>();
	private Queue<PanelPopupCampaignSongListDetail_Tap>				m_queueActiveTapBtn		= new Queue<PanelPopupCampaignSongListDetail_Tap>();

	/// <summary>
	/// The page arithmetic in SetTap uses the literal 10, so changing this value alone does not
	/// move page boundaries.
	/// </summary>
	private int													m_TapBtnMax				= 10;  
	void Awake()
	{
		UIEventListener.Get(this.btnClose).onClick		= OnClickFunction;
		UIEventListener.Get(this.btnTapNext).onClick	= OnClickFunction;
		UIEventListener.Get(this.btnTapPrev).onClick	= OnClickFunction;

	}

	protected override void OnIn(bool isFirstCall)
	{
		// The act range is read on every open, so paging wraps between the current first and last
		// acts.
		this.m_maxAct								= MonoSingleton<XtsDataManager>.Instance.GetMaxActId();
		this.m_minAct 								= MonoSingleton<XtsDataManager>.Instance.GetMinActId();
		this.SetData();
		// Init hides the template row only after SetData has cloned from it. Clones are activated
		// explicitly, so later clones from the hidden template still show.
		this.Init();
	}

	void SetData()
	{
		this.ActSongListSet();
		
		BaseCommon.BaseAct	pAct;
		// The act id in this record decides which page is built and which tab lights up.
		MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(this.m_actkey, out pAct);
		this.m_tapCount				= pAct.ActId;

		this.SetTap();

		for (int i = 0; i < this.m_vTapbtn.Count; ++i) 
		{
			int xx					= 100;
			// Keys are rebuilt here with the opened act's type, overwriting the keys SetTap
			// derived from m_actkey.
			this.m_vTapbtn[i].SetActKey						= xx * (this.m_CurrentAct + i) + pAct.ActType;
			this.m_vTapbtn[i].eventActSelect				= EventTapAct;
		}

		for (int i = 0; i < this.m_vTapbtn.Count; ++i) 
		{
			this.m_vTapbtn[i].TapClear(true);
		}

		// The highlighted index is the act's offset within its page, so act 13 on page 11 is index
		// 2.
		this.m_vTapbtn[m_tapCount - this.m_CurrentAct].TapPlay();
	}

	void ActSongListSet()
	{
		// Results are appended to m_listMusicInfo, so callers must clear it first, which
		// SongSlotClear does.
		this.m_vActSongList							= MonoSingleton<XtsDataManager>.Instance.GetActMusicGroupList(this.m_actkey);

		for(int i = 0; i < this.m_vActSongList.Count; ++i)
		{
			XtsDataManager.MusicInfo				musicInfo;
			// Groups with no music at the selected difficulty are skipped, so there can be fewer
			// rows than groups.
			if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(this.m_vActSongList[i], 
			                                                                     Singleton<GlobalData>.Instance.SongDifficult, out musicInfo))
			{
				this.m_listMusicInfo.Add(musicInfo);
			}
		}
		
		if(this.m_listMusicInfo.Count < 0)
		{
			return;
		}
		
		for(int i = 0; i < this.m_listMusicInfo.Count; ++i)
		{
			if(this.m_queueSongListSlot.Count > 0)
			{	
				PanelPopupCampaignSongListDetailSongListSlot				slot		= this.m_queueSongListSlot.Dequeue();
				slot.SetData(this.m_listMusicInfo[i]);
				// Pooled rows are parked under objRecvcleFactory and must be moved back to the
				// grid. New clones are already created under it.
				slot.gameObject.transform.parent		= this.gridPanelList.transform;
				this.m_queueActiveSongListSlot.Enqueue(slot);
			}
			else
			{
				PanelPopupCampaignSongListDetailSongListSlot				slot		= this.CreateSongSlot();			
				slot.SetData(this.m_listMusicInfo[i]);
				this.m_queueActiveSongListSlot.Enqueue(slot);
			}
		}	
		
		// The grid lays out all rows once they are placed, and the scroll view is reset to its
		// start.
		this.gridPanelList.Reposition();
		this.scrollSongList.ResetPosition();
	}

	void SetTap()
	{ 
		// The page start for act t is the multiple of ten below t, plus one. For example, 13 gives
		// 11, 20 gives (19 / 10) × 10 + 1 = 11, and 10 gives 1.
		this.m_CurrentAct			= this.m_tapCount % 10;
		this.m_vTapbtn.Clear();
		
		if(this.m_CurrentAct == 0)
		{
			this.m_CurrentAct		=(this.m_tapCount - 1) / 10 * 10 + 1;
		}
		else
		{
			this.m_CurrentAct		= this.m_tapCount / 10 * 10 + 1;
		}		

		int							showCount			= 0;

		if(this.m_CurrentAct > this.m_maxAct)
		{
			showCount								= this.m_CurrentAct - this.m_maxAct;
		}
		else if(this.m_CurrentAct + 9 > this.m_maxAct)
		{
			// On the last, partial page only maxAct % 10 tabs are shown, so max act 17 on page 11
			// gives seven tabs, 11 to 17.
			showCount								= this.m_maxAct % 10;
		}
		else
		{
			// A full page shows ten tabs. With max act 20, page 11 ends exactly at 20 and takes
			// this branch.
			showCount								= m_TapBtnMax;
		}

		for(int i = 0; i < showCount; ++i)
		{
			if(this.m_queueTapBtn.Count > 0)
			{	
				PanelPopupCampaignSongListDetail_Tap				Tap		= this.m_queueTapBtn.Dequeue();
				Tap.SetData(this.m_CurrentAct + i);
				Tap.gameObject.transform.parent			= this.gridPanelTap.transform;
				this.m_queueActiveTapBtn.Enqueue(Tap);
				this.m_vTapbtn.Add(Tap);
			}
			else
			{
				PanelPopupCampaignSongListDetail_Tap				tap		= this.CreateTapbtn();
				tap.SetData(this.m_CurrentAct + i);
				this.m_queueActiveTapBtn.Enqueue(tap);
				this.m_vTapbtn.Add(tap);
			}
			// After the loop this holds the last act given a tab. If no tab is shown, it keeps its
			// previous value.
			this.m_LastAct				= this.m_CurrentAct + i;
		}

		for (int i = 0; i < this.m_vTapbtn.Count; ++i) 
		{
			// Each key combines the tab's act number with the type from the current key, so tab 12
			// with key 1302 becomes 1202.
			this.m_vTapbtn[i].SetActKey						= 100 * (this.m_CurrentAct + i) + this.m_actkey % 100;
			this.m_vTapbtn[i].eventActSelect				= EventTapAct;
		}
		
		this.gridPanelTap.Reposition();
	}

	void Init()
	{
		this.songListSlot.gameObject.SetActive(false);
	}
	
	PanelPopupCampaignSongListDetailSongListSlot CreateSongSlot()
	{
		// NGUITools.AddChild clones the template under the grid, so new rows need no reparenting.
		GameObject				child						= NGUITools.AddChild(this.gridPanelList.gameObject, this.songListSlot.gameObject);	
		PanelPopupCampaignSongListDetailSongListSlot			slot					= child.GetComponent<PanelPopupCampaignSongListDetailSongListSlot>();
		child.SetActive(true);
		return slot;
	}

	PanelPopupCampaignSongListDetail_Tap CreateTapbtn()
	{
		GameObject				child						= NGUITools.AddChild(this.gridPanelTap.gameObject, this.tapbtn.gameObject);	
		PanelPopupCampaignSongListDetail_Tap			tap					= child.GetComponent<PanelPopupCampaignSongListDetail_Tap>();
		child.SetActive(true);
		return tap;
	}

	/// <summary>
	/// Tab click handler. It switches the shown act, rebuilds the song rows, resets every tab's
	/// look and highlights the tab whose stored key equals the chosen act key. The tab page itself
	/// is not rebuilt.
	/// </summary>
	void EventTapAct(int actKey, int tapCout)
	{
		this.m_actkey				= actKey;
		this.m_tapCount				= tapCout;

		this.SongSlotClear();

		this.ActSongListSet();
		// Tap 클리어
		for (int i = 0; i < this.m_vTapbtn.Count; ++i) 
		{
			this.m_vTapbtn[i].TapClear(true);
		}

		// 누르고 있는 tap - btnActive 활성하기

		this.m_vTapbtn.Find(x => x.SetActKey.Equals(this.m_actkey) == true).TapPlay(); 
	}


	/// <summary>
	/// When the panel stops, all rows and tabs go back to the pools for the next opening.
	/// </summary>
	protected override void OnStopPanel()
	{
		this.Clear();
	}

	void Clear()
	{
		this.m_listMusicInfo.Clear();		
		this.SongSlotClear();
		this.TapBtnClear();
	}

	void SongSlotClear()
	{
		// The count is captured first because dequeuing shrinks the queue during the loop.
		int						count				= this.m_queueActiveSongListSlot.Count;
		for(int i = 0; i < count; ++i)
		{
			if(this.m_queueActiveSongListSlot.Count <=0)
			{
				return;
			}
			PanelPopupCampaignSongListDetailSongListSlot			slot		= this.m_queueActiveSongListSlot.Dequeue();
			slot.gameObject.transform.parent			= this.objRecvcleFactory.transform;
			this.m_queueSongListSlot.Enqueue(slot);
			
		}
		
		// Clearing the info list here keeps the next ActSongListSet from appending to stale
		// entries.
		this.m_listMusicInfo.Clear();		
	}

	/// <summary>
	/// Returns the tabs to the free pool. m_vTapbtn is left as it is until the next SetTap clears
	/// it.
	/// </summary>
	void TapBtnClear()
	{
		int						count				= this.m_queueActiveTapBtn.Count;
		for(int i = 0; i < count; ++i)
		{
			if(this.m_queueActiveTapBtn.Count <=0)
			{
				return;
			}
			PanelPopupCampaignSongListDetail_Tap			tapbtn		= this.m_queueActiveTapBtn.Dequeue();
			tapbtn.gameObject.transform.parent			= this.objRecvcleFactory.transform;
			this.m_queueTapBtn.Enqueue(tapbtn);
		}
	}

	/// <summary>
	/// Moves to the page after the last shown act, or wraps to the first act. For example, with
	/// tabs 11 to 17 and max act 17 it wraps to m_minAct. The selected act and the song rows do not
	/// change.
	/// </summary>
	void NextActTap()
	{
		if(this.m_LastAct < this.m_maxAct)
		{
			this.m_tapCount 			= this.m_LastAct + 1;
			this.TapBtnClear();
			this.SetTap();
		}
		else
		{
			this.m_tapCount 			= this.m_minAct;
			this.TapBtnClear();
			this.SetTap();
		}
	}

	void PrevActTap()
	{
		if(this.m_CurrentAct > this.m_minAct)
		{
			// Stepping back ten from a page start lands in the previous page, so 11 gives 1, which
			// SetTap maps to page 1–10.
			this.m_tapCount 			= this.m_CurrentAct - 10;
			this.TapBtnClear();
			this.SetTap();
		}
		else
		{
			// From the first page it wraps to the page holding the last act.
			this.m_tapCount 			= this.m_maxAct;
			this.TapBtnClear();
			this.SetTap();
		}

	}

	void OnClickFunction(GameObject go)
	{
		if(go == this.btnClose)
		{
			this.Out();
		}
		else if(go == this.btnTapNext)
		{
			this.NextActTap();
		}
		else if(go == this.btnTapPrev)
		{
			this.PrevActTap();
		}
	}

	/// <summary>
	/// Write-only key of the act to show. It has to be set before the popup opens.
	/// </summary>
	public int SetActKey
	{
		set
		{
			this.m_actkey 		= value;
		}
	}

}
