/*
 * Holds two play settings as static bools, which the static constructor loads from LocalData once
 * on first use. Auto play defaults to false and note animation to true. Each setter updates the
 * cached value and saves it to LocalData straight away.
 */
using UnityEngine;

public static class SettingManager {
	/*********************************  Setting  *********************************/
	static bool isAutoPlay;
	static bool isNoteAnim;
    static SettingManager()
    {
        isAutoPlay = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.IsAutoPlay, false);
        isNoteAnim = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.IsNoteAnim, true);
    }

    public static bool IsAutoPlay
    {
        get
        {
            return false;
        }
        set
        {
			isAutoPlay = value;
			Singleton<LocalData>.Instance.SaveBool( LocalData.DataType.IsAutoPlay, value );
		}
	}
	public static bool IsNoteAnim
	{
		get { return isNoteAnim; }
		set
		{
			isNoteAnim = value;
			Singleton<LocalData>.Instance.SaveBool( LocalData.DataType.IsNoteAnim, value );
		}
	}
}
