/*
 * Looks up notice URLs by type from XtsDataManager and decides whether a notice has data to show.
 */
using UnityEngine;

public class WebNoticeManager : Singleton<WebNoticeManager> 
{
	public enum NoticeType
	{
		Initial         = 1,
		Event           = 2,
		AttribNotice       = 3,
		Event_815       = 4,
	}

	public string GetUrlData( NoticeType type )
	{
		return MonoSingleton<XtsDataManager>.Instance.GetNoticeUrl( (int)type );
	}
	
	public bool IsExistData( NoticeType type )
	{
		if( type == NoticeType.Initial )
		{
			if( Singleton<LocalData>.Instance.CheckNoticeData() == false )
			{
				return false;
			}
		}
		string url = GetUrlData( type );
		// Initial also needs local notice data; every type's URL must exceed four characters, so a
		// four-character string returns false.
		if( string.IsNullOrEmpty( url ) || url.Length <= 4 ) 
		{
			return false;
		}
		
		return true;
	}
}
