/*
 * Shows a store event badge: SetData activates the object and picks the sprite name from the name
 * table that matches the tag type, indexed by spriteAlramType.
 */
using UnityEngine;

public class UIObjectEventAlram : MonoBehaviour
{
	public enum EventTagType
	{
		None,
		EventStore,
		EventTeam,
		EventSoul,
		EventLevelUp
	}

	public UISprite spriteAlram;

	/// <summary>
	/// The None tag, or a missing sprite, still activates the object but leaves the sprite name
	/// unchanged.
	/// </summary>
	public void SetData(int spriteAlramType, EventTagType tagType)
	{
		if(!gameObject.activeSelf) gameObject.SetActive(true);

		switch (tagType)
		{
		case EventTagType.EventTeam:
			if(spriteAlram != null)
			{
				spriteAlram.spriteName = CommonDefine.STORE_EVENT_TEAM_TYPE_NAME[spriteAlramType];
			}
			break;
		case EventTagType.EventStore:
			if(spriteAlram != null)
			{
				spriteAlram.spriteName = CommonDefine.STORE_EVENT_TYPE_NAME[spriteAlramType];
			}
			break;
		case EventTagType.EventSoul:
			if(spriteAlram != null)
			{
				spriteAlram.spriteName = CommonDefine.STORE_EVENT_SOUL_TYPE_NAME[spriteAlramType];
			}
			break;
		case EventTagType.EventLevelUp:
			if(spriteAlram != null)
			{
				spriteAlram.spriteName = CommonDefine.STORE_EVENT_LEVELUP_TYPE_NAME[spriteAlramType];
			}
			break;
		}
	}
}
