/*
 * Keeps one scene manager that maps CommonDefine.Scene values to Unity scene names, tracks the
 * current and previous scene, and loads scenes by ID. Instance finds an existing component or
 * creates a persistent one, whose Awake fills the name table once. ChangeScene and
 * ChangeSceneAsync both go through the private overload. That overload ignores unregistered IDs
 * and tells BGMManager about the new scene when one exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// シングルトン仕様のシーンマネージャー
/// </summary>
public class SceneManager : MonoBehaviour
{
    /// <summary>変数初期化済み判定</summary>
    private bool m_isAwake = false;
    /// <summary>前のシーンID</summary>
    private CommonDefine.Scene m_prevScene = CommonDefine.Scene.Invalid;
    /// <summary>現在のシーンID</summary>
    private CommonDefine.Scene m_currentScene = CommonDefine.Scene.Invalid;
    /// <summary>遷移先のシーン情報リスト</summary>
    private Dictionary<CommonDefine.Scene, string> m_dictScenes = new Dictionary<CommonDefine.Scene, string>();
    /// <summary>インスタンス</summary>
    private static SceneManager m_instance = null;
    /// <summary>プロジェクト全体で使用可能なシーンマネージャー</summary>
    public static SceneManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                // A component found in the scene is used as is; only one created here is given
                // DontDestroyOnLoad.
                m_instance = FindObjectOfType(typeof(SceneManager)) as SceneManager;

                if (m_instance == null)
                {
                    GameObject go = new GameObject("_SceneManager");
                    DontDestroyOnLoad(go);
                    // AddComponent runs Awake on the new component, so the scene table is filled
                    // before Instance returns.
                    m_instance = go.AddComponent<SceneManager>();
                }
            }

            return m_instance;
        }
    }
    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Awake()
    {
        // m_isAwake limits the registration to one run per component, since Dictionary.Add throws
        // on a key that is already present.
        if (!m_isAwake)
        {
            // Each component that wakes takes over m_instance, even if Instance already held
            // another one.
            m_instance = this;

            RegisterScene(CommonDefine.Scene.Initialize,	"Initialize");
            RegisterScene(CommonDefine.Scene.InitTutorial,  "InitTutorial");
            RegisterScene(CommonDefine.Scene.Title, 		"Title");
            RegisterScene(CommonDefine.Scene.Mainmenu,		"Mainmenu");
            RegisterScene(CommonDefine.Scene.Game,			"Game");
            RegisterScene(CommonDefine.Scene.Viewer,		"Viewer");

            m_isAwake = true;
            m_currentScene = CommonDefine.Scene.Initialize;
        }
    }

    /// <summary>
    /// 関数／シーン遷移
    /// </summary>
    /// <param name="scene">Scene.</param>
    public void ChangeScene(CommonDefine.Scene scene)
    {
        ChangeScene(scene, false);
    }

    public void ChangeSceneAsync(CommonDefine.Scene scene)
    {
        ChangeScene(scene, true);
    }
    /// <summary>
    /// シーン遷移
    /// </summary>
    private void ChangeScene(CommonDefine.Scene scene, bool isAsync)
    {
                // RegisterSceneが行われているか
                if (m_dictScenes.ContainsKey(scene))
                {
            // Previous and current IDs change before the load is requested, so CurrentScene
            // already names the target scene.
            m_prevScene = m_currentScene;
            m_currentScene = scene;

                    if (isAsync)
                    {
                        // The returned AsyncOperation is discarded, so progress cannot be followed
                        // through this class.
                        Application.LoadLevelAsync(m_dictScenes[scene]);
                    }
                    else
                    {
                        Application.LoadLevel(m_dictScenes[scene]);
                    }

            // BGM変更通知
            if (MonoSingleton<BGMManager>.Instance_noneCreate != null)
            {
                // BGM is notified only when Instance_noneCreate returns a manager.
                MonoSingleton<BGMManager>.Instance_noneCreate.ChangeScene(scene);
            }

        }
    }
    /// <summary>
    /// シーン遷移先を登録
    /// </summary>
    /// <param name="scene">Scene.</param>
    /// <param name="name">Scene name.</param>
    private void RegisterScene(CommonDefine.Scene scene, string name)
    {
        // Dictionary.Add throws ArgumentException on a duplicate scene ID, so each ID can be
        // registered only once per component.
        m_dictScenes.Add(scene, name);
    }

    /// <summary>プロパティ／現在のシーン</summary>
    public CommonDefine.Scene CurrentScene
    {
        get { return m_currentScene; }
    }

    public string CurrentSceneName
    {
        // If CurrentScene is not a key, such as Invalid before Awake has run, the dictionary
        // indexer throws KeyNotFoundException.
        get { return m_dictScenes[CurrentScene]; }
    }

    /// <summary>プロパティ／前のシーン</summary>
    public CommonDefine.Scene PrevScene
    {
        get { return m_prevScene; }
    }
}
