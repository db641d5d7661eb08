// The start: does the Unity player's part and no more. It loads the scene Initialize and runs frames; each scene
// is its root objects, made from the table below. Typed lines stand in for touches:
//   click <object>   type <object> <text>   touch <lane> [seconds]   back   answer <button>   wait <seconds>   show   quit
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Player
{
	const float Step = 1f / 30f;

	// scene name → its root objects; the managers that live through every scene sit in Initialize under the
	// game's DontDestroyOnLoad component
	static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>
	{
		{ "Initialize", () =>
			{
				Root(typeof(Initialize));
				Root(typeof(RWebSocketClientManager), typeof(DontDestroyOnLoad));
				Root(typeof(BGMManager), typeof(DontDestroyOnLoad));
				Root(typeof(EyeCatchManager), typeof(DontDestroyOnLoad));
				Root(typeof(AndroidBackEvent), typeof(DontDestroyOnLoad));		// the phone's back key in the lobby
				Root(typeof(ResourceManager), typeof(DontDestroyOnLoad));		// keeps the loaded bundles (stage maps, songs)
			} },
		{ "InitTutorial", () =>
			{
				Root(typeof(InitTutoPatternPlayer));
				Root(typeof(InitTutoGameUI), c =>
				{
					// the top bar's art has a star for each of its three target scores
					Keep(((InitTutoGameUI)c).m_panelInGameTop, "goStarOn", 3);
					Keep(((InitTutoGameUI)c).m_panelInGameTop, "tStarTrans", 3);
				});
				Lanes(typeof(InitTutoNoteObject), typeof(InitTutoLongNoteObject));
				Component game = Root(typeof(InitTutoGame));
				Set(game, "patternAssetName", "tuto_pattern");
				Set(game, "clipName", "tuto_song");
				Set(game, "bGSprName", "tuto_bg");
			} },
		{ "Title", () => Root(typeof(Title), c => ((Title)c).btnKaKaoLogIn.SetActive(false)) },		// shown when the token check asks for it
		{ "Mainmenu", () =>
			{
				Root(typeof(Mainmenu));
				new GameObject("MyRoomBG").tag = "BGObject";		// the my-room's 3D background
			} },
		{ "Game", () =>
			{
				Root(typeof(PatternPlayer));		// before the player and UI, which take its events as they wake
				Root(typeof(InGamePlayer));
				Root(typeof(Game));		// with the scene's one GameUI (its gameUI)
				Root(typeof(InGameCharacterObjects));
				Lanes(typeof(NoteObject), typeof(LongNoteObject));
			} },
	};

	public static void Setup(string root)
	{
		Engine.ResourceFolders.Add(Path.Combine(root, "002_Assets", "Resources"));
		foreach (KeyValuePair<string, Action> scene in s_scenes)
		{
			Action build = scene.Value;
			Engine.Scenes[scene.Key] = () =>
			{
				Transform uiRoot = new GameObject("UIRoot").AddComponent<UIRoot>().transform;
				GameObject camera = new GameObject("Camera");
				camera.tag = "MainCamera";
				camera.AddComponent<Camera>().transform.parent = uiRoot;
				camera.AddComponent<UICamera>();
				build();
			};
		}
	}

	// A song's lanes: the time line and the pools of notes and coolbombs, each pool's template holding its class.
	static void Lanes(Type note, Type longNote)
	{
		Root(typeof(TimeLine), c =>
		{
			// the notes fall from the top centre to a hit line across the bottom of the screen
			TimeLine line = (TimeLine)c;
			line.noteStartPosition.position = new Vector3(0f, 0.8f, 0f);
			line.noteEndStartPosition.position = new Vector3(-1.2f, -0.6f, 0f);
			line.noteEndEndPosition.position = new Vector3(1.2f, -0.6f, 0f);
		});
		Root(typeof(NoteObjectPool), c =>
		{
			NoteObjectPool notes = (NoteObjectPool)c;
			notes.defaultObjectPool.originalObject = Root(note).gameObject;
			notes.longStartObjectPool.originalObject = Root(longNote).gameObject;
			notes.longMiddleObjectPool.originalObject = Root(longNote).gameObject;
			notes.longEndObjectPool.originalObject = Root(note).gameObject;
			notes.dragObjectPool.originalObject = Root(note).gameObject;
		});
		Root(typeof(CoolbombPool), c =>
		{
			CoolbombPool bombs = (CoolbombPool)c;
			bombs.defaultCoolbombPool.originalObject = Root(typeof(CoolbombObject)).gameObject;
			bombs.longCoolbombPool.originalObject = Root(typeof(CoolbombObject)).gameObject;
			bombs.dragCoolbombPool.originalObject = Root(typeof(CoolbombObject)).gameObject;
		});
	}

	// A root object named after its first component, holding them all.
	static Component Root(params Type[] types)
	{
		Component first = Engine.Create(types[0], types[0].Name);
		for (int i = 1; i < types.Length; i++)
			first.gameObject.AddComponent(types[i]);
		return first;
	}

	// A root object with the values the scene gives its serialized fields before it wakes.
	static Component Root(Type type, Action<Component> values)
	{
		return Engine.Create(type, type.Name, values);
	}

	// The scene's array holds that many elements.
	static void Keep(Component component, string field, int count)
	{
		FieldInfo f = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Array all = (Array)f.GetValue(component), kept = Array.CreateInstance(all.GetType().GetElementType(), count);
		Array.Copy(all, kept, count);
		f.SetValue(component, kept);
	}

	// A value the scene gives a serialized field.
	static void Set(Component component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
	}

	public static int Main(string[] args)
	{
		Setup(args.Length > 0 ? args[0] : FindRoot());
		Engine.LoadScene("Initialize");

		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		float waitUntil = 0f;
		while (!Engine.QuitRequested)
		{
			Engine.Run(Step, Step);
			if (Time.realtimeSinceStartup < waitUntil)
				continue;
			string line;
			if (!lines.TryTake(out line))
			{
				if (lines.IsCompleted)
					break;
				continue;
			}
			string[] word = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			if (!Do(word, ref waitUntil))
				break;
		}
		return 0;
	}

	static bool Do(string[] word, ref float waitUntil)
	{
		GameObject target = word.Length > 1 ? Find(word[1]) : null;
		switch (word[0])
		{
			case "click":
				if (target == null)
					Console.WriteLine("no active object " + (word.Length > 1 ? word[1] : ""));
				else
					UICamera.Click(target);
				break;
			case "type":
				UIInput input = target != null ? target.GetComponent<UIInput>() : null;
				if (input == null)
					Console.WriteLine("no input " + (word.Length > 1 ? word[1] : ""));
				else
				{
					input.value = word.Length > 2 ? word[2] : "";
					input.Submit();		// the keyboard's done
				}
				break;
			case "touch":
				// a finger on a lane of the hit line, held for a moment or the seconds given
				if (TimeLine.Instance == null || Camera.main == null || word.Length < 2)
				{
					Console.WriteLine("no lanes");
					break;
				}
				Vector3 at = Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture)));
				Input.AddTouch(at, word.Length > 2 ? float.Parse(word[2], System.Globalization.CultureInfo.InvariantCulture) : 0.1f);
				break;
			case "scroll":
				// a finger dragging the scroll view that holds the object (or is it) by the distance given
				UIScrollView view = target != null ? NGUITools.FindInParents<UIScrollView>(target) : null;
				if (view == null || word.Length < 3)
					Console.WriteLine("no scroll view " + (word.Length > 1 ? word[1] : ""));
				else
					view.Scroll(float.Parse(word[2], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "back":
				Input.PressKey(KeyCode.Escape);		// the phone's back key
				break;
			case "answer":
				if (NativeDialog.Current == null)
					Console.WriteLine("no dialog");
				else
					NativeDialog.Answer(word.Length > 1 ? int.Parse(word[1]) : 0);
				break;
			case "wait":
				waitUntil = Time.realtimeSinceStartup + (word.Length > 1 ? float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("click <object> | type <object> <text> | touch <lane> [seconds] | scroll <object> <distance> | back | answer <button> | wait <seconds> | show | quit");
				break;
		}
		return true;
	}

	// The screen: the active panels, each with its active labels' text and buttons, the scene's own buttons, and any
	// open native dialog.
	public static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		List<string> sceneButtons = new List<string>();
		foreach (GameObject go in Engine.AllObjects)
		{
			if (go.activeInHierarchy && go.GetComponent<UIEventListener>() != null && !InPanel(go.transform))
				sceneButtons.Add(go.name);
		}
		if (sceneButtons.Count > 0)
			Console.WriteLine("  buttons: " + string.Join(", ", sceneButtons));
		foreach (GameObject go in Engine.AllObjects)
		{
			UIPopupPanel panel = go.GetComponent<UIPopupPanel>();
			if (!go.activeInHierarchy || (panel == null && go.GetComponent<UIPanel>() == null) || (panel != null && panel.IsHide))
				continue;
			Console.WriteLine("[" + go.name + "]");
			List<string> buttons = new List<string>();
			foreach (Transform child in go.GetComponentsInChildren<Transform>())
			{
				UILabel label = child.GetComponent<UILabel>();
				if (label != null && !string.IsNullOrEmpty(label.text))
					Console.WriteLine("  " + label.name + ": " + label.text.Replace("\n", " / "));
				if (child.GetComponent<UIEventListener>() != null)
					buttons.Add(child.name);
			}
			if (buttons.Count > 0)
				Console.WriteLine("  buttons: " + string.Join(", ", buttons));
		}
		foreach (GameObject go in Engine.AllObjects)
		{
			WebViewObject web = go.GetComponent<WebViewObject>();
			if (web != null && web.visible && web.page != null && go.activeInHierarchy)
				Console.WriteLine("[web " + web.url + "] " + System.Text.RegularExpressions.Regex.Replace(web.page, "<[^>]*>", " ").Trim());
		}
		if (NativeDialog.Current != null)
			Console.WriteLine("[dialog] " + NativeDialog.Current.title + ": " + NativeDialog.Current.message + " (" + string.Join(" | ", NativeDialog.Current.buttons) + ")");
	}

	static bool InPanel(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			if (t.GetComponent<UIPanel>() != null || t.GetComponent<UIPopupPanel>() != null)
				return true;
		}
		return false;
	}

	// The newest active object of that name (the popup on top), else a path "a/b".
	public static GameObject Find(string name)
	{
		List<GameObject> all = new List<GameObject>(Engine.AllObjects);
		for (int i = all.Count - 1; i >= 0; i--)
		{
			if (all[i].name == name && all[i].activeInHierarchy)
				return all[i];
		}
		return Engine.Find(name);
	}

	static string FindRoot()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !File.Exists(Path.Combine(dir, "ZenvoNia.sln")))
			dir = Path.GetDirectoryName(dir);
		return dir ?? Directory.GetCurrentDirectory();
	}
}
