/*
 * Prepares the app on launch: it notifies the ad plugin, fixes the frame rate, keeps running in
 * the background, disables screen sleep and downloads localization. A failed download shows a
 * message whose Ok button retries after two seconds, until one succeeds. On success it initializes
 * Kakao, waits waitCITime seconds and opens either the title or the first-run tutorial scene.
 */
using System.Collections;
using UnityEngine;

public class Initialize : MonoBehaviour {
    [SerializeField]
    private float waitCITime = 2.0f;
	// Use this for initialization
	void Start () {
        TnkStart();

        Application.targetFrameRate = (int)CommonDefine.framerate;
        Application.runInBackground = true;

        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        LocalizationDownload();
    }

    void LocalizationDownload() {
        Localization.DownloadLocalization((bool r) => {
            if (r) {
                StartCoroutine(WaitAndNextScene(waitCITime));
            }
            else {
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, "네트워크가 불안정합니다.\n재접속 하시겠습니까?", PanelPopupMsgBox.BtnType.Ok, () => {
                    Invoke("LocalizationDownload", 2.0f);
                }, null);
            }
        });
    }

    IEnumerator WaitAndNextScene(float waitTime)
    {
        //kakao용 initialize 합니다.
        Singleton<KaKaoManager>.Instance.KaKaoInit();

        yield return new WaitForSeconds(waitTime);
        bool skipTut = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.InitTuto, false);

        // A saved tutorial flag or a non-empty stored ProfileId skips the tutorial.
        if (skipTut|| Singleton<LocalData>.Instance.LoadString(LocalData.DataType.ProfileId) != string.Empty){
            SceneManager.Instance.ChangeScene(CommonDefine.Scene.Title);
        }
        else {                              //***튜토리얼 미수행시 바로 튜토리얼 씬으로
            SceneManager.Instance.ChangeScene(CommonDefine.Scene.InitTutorial);
        }
    }

    void TnkStart() {
        TnkAd.Plugin.Instance.applicationStarted();
    }
}
