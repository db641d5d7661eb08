/*
 * Shows title-screen progress: a status text, a percentage label, a fill gauge and a version line.
 * While enabled it subscribes to the Title singleton's text, completion and asset-load events, and
 * only when Title.Instance_noneCreate is non-null. OnDisable mirrors that check when it
 * unsubscribes. OnIn resets the display to empty, 0% and an empty gauge.
 */
using UnityEngine;

public class PanelPopupTitle : UIPopupPanel
{
    public UILabel labelState;
    public UILabel labelProgress;
    public UISprite sprGauge;
    public UILabel labelVersion;

    // Unity Functions ----------------------------------------------------------
    void OnEnable()
    {
        if (Title.Instance_noneCreate != null)
        {
            Title.Instance.eventText += StateChange;
            Title.Instance.eventComplete += Complete;
            Title.Instance.eventLoadAsset += HideSprGauge;
        }
    }

    void OnDisable()
    {
        if (Title.Instance_noneCreate != null)
        {
            Title.Instance.eventText -= StateChange;
            Title.Instance.eventComplete -= Complete;
            Title.Instance.eventLoadAsset -= HideSprGauge;
        }
    }

    // Private Functions --------------------------------------------------------
    protected override void OnIn(bool isFirstCall)
    {
        labelState.text = string.Empty;
        labelProgress.text = "0%";
        sprGauge.fillAmount = 0;
        // Builds "v", then the bundle version, an underscore and the localized LocalVersion
        // string.
        labelVersion.text = string.Format("v{0}_{1}", PnixNative.getBundleVersion(), Localization.Get("LocalVersion"));
    }

    protected override void OnOut()
    {
    }

    private void Complete()
    {
        labelState.text = Localization.Get("Patch_Complete");
        labelProgress.text = "100%";
        sprGauge.fillAmount = 1.0f;
    }

    private void StateChange(CommonDefine.TextData _data)
    {
        labelState.text = _data.text;
        // progress is a 0–1 fraction, so 0.456 becomes 45 after truncation. Only the label is
        // clamped to 0–100; the gauge receives the raw value.
        labelProgress.text = Localization.Get("NumberPercent", Mathf.Clamp((int)(_data.progress * 100), 0, 100));
        sprGauge.fillAmount = _data.progress;
    }

    // Private Functions --------------------------------------------------------
    private void HideSprGauge()
    {
        // Hides the gauge's parent so anything grouped with it disappears too. A sprite with no
        // parent hides itself instead.
        if (sprGauge.transform.parent != null)
        {
            sprGauge.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            sprGauge.gameObject.SetActive(false);
        }
    }
}
