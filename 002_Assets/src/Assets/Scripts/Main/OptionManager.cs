/*
 * Persists player options through LocalData and applies the ones that change engine settings.
 * Initialize re-applies the saved low-device and rotation settings at start. Each setter that has
 * an effect saves first and then calls an apply method that reads the value back, so the applied
 * state always comes from storage.
 */
using UnityEngine;

public class OptionManager : Singleton<OptionManager>
{
    /// <summary>
    /// Stored as its int value under ScreenRotateType.
    /// </summary>
    public enum RotationType 
    {
        Auto,
        LandscapeLeft,
        LandscapeRight
    }

    public OptionManager()
    {
    }

    public void Initialize() {
        applyLowDeviceMode();
        applyScreenRotation();
    }


    public void SetBgmOnOff(bool isOn, float volume)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.BgmOnOff, isOn);
    }


    /// <summary>
    /// Returns 1 when the option is on or was never saved (the default is true), and 0 when it is
    /// off. The other byte getters below follow the same rule for their own keys.
    /// </summary>
    public byte IsPush 
    {
        get
        {
            return System.Convert.ToByte(LocalData.Instance.LoadBool(LocalData.DataType.PushOnOff, true));
        }
    }
    public byte IsPush2
    {
        get
        {
            return System.Convert.ToByte(LocalData.Instance.LoadBool(LocalData.DataType.PushNightOnOff, true));
        }
    }
    public byte IsLocalPush
    {
        get
        {
            return System.Convert.ToByte(LocalData.Instance.LoadBool(LocalData.DataType.LocalPush, true));
        }
    }
    public byte IsProfile
    {
        get
        {
            return System.Convert.ToByte(LocalData.Instance.LoadBool(LocalData.DataType.AccountProfileOnOff, true));
        }
    }
    public byte IsKaKaoMessage
    {
        get {
            return System.Convert.ToByte(LocalData.Instance.LoadBool(LocalData.DataType.KaKaoGameMessage, true));
        }
    }

    public void SetPush(bool IsOn)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.PushOnOff, IsOn);
    }
    public void SetPushNight(bool IsOn)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.PushNightOnOff, IsOn);
    }
    public void SetLocalPush(bool IsOn)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.LocalPush, IsOn);
    }
    public void SetKaKaoGameMessage(bool IsOn)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.KaKaoGameMessage, IsOn);
    }
    public void SetAccountProfileImage(bool IsOn) 
    {
        LocalData.Instance.SaveBool(LocalData.DataType.AccountProfileOnOff, IsOn);
    } 

    /// <summary>
    /// Saves and applies at once, so the change takes effect without a restart.
    /// </summary>
    public void SetLowDeviceMode(bool isOn)
    {
        LocalData.Instance.SaveBool(LocalData.DataType.LowDeviceMode, isOn);
        applyLowDeviceMode();
    }

    /// <summary>
    /// Reads LowDeviceMode with no explicit default. When it is on, masterTextureLimit 1 makes
    /// Unity skip the top mipmap, so textures load at half resolution, and note animation is turned
    /// off. When it is off, both return to full.
    /// </summary>
    private void applyLowDeviceMode()
    {
        bool isLow = LocalData.Instance.LoadBool(LocalData.DataType.LowDeviceMode);

        if (isLow)
        {
            QualitySettings.masterTextureLimit = 1;
            SettingManager.IsNoteAnim = false;
        }
        else
        {
            QualitySettings.masterTextureLimit = 0;
            SettingManager.IsNoteAnim = true;
        }
    }

    public void SetScreenRotation(RotationType type) 
    {
        LocalData.Instance.SaveInt(LocalData.DataType.ScreenRotateType, (int)type);
        applyScreenRotation();
    }

    /// <summary>
    /// Defaults to Auto when nothing is saved. Auto allows both landscape sides, and each fixed
    /// choice enables its own side and disables the other. A stored int that matches no case leaves
    /// the Screen flags as they were.
    /// </summary>
    private void applyScreenRotation() 
    {
        int type = LocalData.Instance.LoadInt(LocalData.DataType.ScreenRotateType, (int)RotationType.Auto);

        switch ((RotationType)type) {
            case RotationType.Auto:
                Screen.autorotateToLandscapeLeft = true;
                Screen.autorotateToLandscapeRight = true;
                break;
            case RotationType.LandscapeLeft:
                Screen.autorotateToLandscapeLeft = true;
                Screen.autorotateToLandscapeRight = false;
                break;
            case RotationType.LandscapeRight:
                Screen.autorotateToLandscapeRight = true;
                Screen.autorotateToLandscapeLeft = false;
                break;
        }
    }
}
