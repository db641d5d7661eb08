// Stands in for the Unity engine: UnityEngine.Resources. Assets come from the Engine's resource folders:
// a file "<folder>/<path>.<any extension>" (text and data as TextAsset, images as Texture2D, WAV as AudioClip,
// in a bundle a .prefab of plain objects: its lines name its children),
// a prefab built for the component class it holds (named after the file, or given in a folder's prefabs.txt
// as "UI/PanelName = ClassName"), and a blank placeholder for missing art and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
		static Dictionary<string, string> s_prefabList;

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance.FullName;
			Object asset;
			if (s_loaded.TryGetValue(key, out asset) && asset != null)
				return asset;
			asset = Find(path, systemTypeInstance);
			if (asset != null)
				s_loaded[key] = asset;
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_loaded))
			{
				if (ReferenceEquals(pair.Value, assetToUnload))
					s_loaded.Remove(pair.Key);
			}
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			operation.m_isDone = true;
			return operation;
		}

		internal static void ClearCache()
		{
			s_loaded.Clear();
			s_prefabList = null;
		}

		static Object Find(string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type != typeof(GameObject))
			{
				foreach (string folder in Engine.ResourceFolders)
				{
					string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
					if (!Directory.Exists(dir))
						continue;
					foreach (string file in Directory.GetFiles(dir, name + ".*"))
					{
						if (Path.GetFileNameWithoutExtension(file) != name || file.EndsWith(".meta"))
							continue;
						Object asset = FromFile(name, Path.GetExtension(file), File.ReadAllBytes(file), type);
						if (type.IsInstanceOfType(asset))
							return asset;
					}
				}
			}
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Type holds = PrefabClass(path);
				if (holds != null)
				{
					GameObject prefab = Engine.BuildPrefab(holds, name);
					AddClipEvents(prefab, path);
					return type == typeof(Object) || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
				}
			}
			// The scripts load art without a type too.
			return Blank(name, type == typeof(Object) ? typeof(Texture2D) : type);
		}

		internal static Object FromFile(string name, string extension, byte[] data, Type type)
		{
			switch (extension.ToLowerInvariant())
			{
				case ".png":
				case ".jpg":
				case ".jpeg":
				case ".tga":
				case ".psd":
					Texture2D texture = new Texture2D(1, 1);
					texture.LoadImage(data);
					texture.name = name;
					if (type == typeof(Sprite))
						return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
					return texture;
				case ".wav":
				case ".ogg":
				case ".mp3":
					return AudioClip.FromFile(name, data);
				case ".prefab":
					return Engine.BuildTree(name, System.Text.Encoding.UTF8.GetString(data).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
				default:
					return new TextAsset(name, data);
			}
		}

		// A placeholder for missing art and audio; other missing assets are null, as in Unity.
		internal static Object Blank(string name, Type type)
		{
			Object blank;
			if (type == typeof(Texture) || type == typeof(Texture2D))
				blank = new Texture2D(1, 1);
			else if (type == typeof(Sprite))
				blank = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
			else if (type == typeof(AudioClip))
				blank = new AudioClip();
			else if (type == typeof(Material))
				blank = new Material(Shader.Find("Unlit/Texture"));
			else if (type == typeof(AnimationClip))
				blank = new AnimationClip();
			else
				return null;
			blank.name = name;
			return blank;
		}

		// The component class a prefab holds: from prefabs.txt, else the class named after the prefab's file.
		static Type PrefabClass(string path)
		{
			ReadPrefabList();
			string className;
			if (!s_prefabList.TryGetValue(path, out className) || !className.StartsWith("="))
				className = Path.GetFileName(path);
			else
				className = className.Substring(1).Trim();
			return ComponentClass(className);
		}

		// prefabs.txt: "UI/PanelName = ClassName" (the class a prefab holds), "ClassName + Other + …" (the other
		// components that the art puts beside that class wherever it stands), "ClassName.field < otherField" (or "< ." for the owner's own object),
		// "ClassName.field > CellClass" (the cells of a reused list, objects of that class under the field's object),
		// "ClassName.field.eventList > Method", "UI/PanelName.Clip > Method" (the clip's end event),
		// "ClassName.field.Clip ^ child !child" (the clip of the field's animation shows, or hides, those children),
		// "ClassName.arrayField = Class1, Class2, …", "ClassName.listField[].member = values",
		// "ClassName.field.member = value" and "ClassName.field !" (the art keeps it hidden)
		static void ReadPrefabList()
		{
			if (s_prefabList != null)
				return;
			s_prefabList = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string folder in Engine.ResourceFolders)
			{
				string list = Path.Combine(folder, "prefabs.txt");
				if (!File.Exists(list))
					continue;
				foreach (string line in File.ReadAllLines(list))
				{
					int eq = line.IndexOfAny(new[] { '=', '+', '<', '>', '!', '^' });
					if (eq > 0 && !line.TrimStart().StartsWith("#"))
						s_prefabList[line.Substring(0, eq).Trim()] = line.Substring(eq).Trim();
				}
			}
		}

		// "UI/PanelName.Clip > Method": the prefab's animation has that clip, and the art's event at the clip's end calls the method
		static void AddClipEvents(GameObject prefab, string path)
		{
			foreach (KeyValuePair<string, string> entry in s_prefabList)
			{
				if (entry.Key.StartsWith(path + ".", StringComparison.OrdinalIgnoreCase) && entry.Key.IndexOf('.', path.Length + 1) < 0 && entry.Value.StartsWith(">"))
				{
					AnimationClip clip = new AnimationClip();
					clip.name = entry.Key.Substring(path.Length + 1);
					clip.m_endEvent = entry.Value.Substring(1).Trim();
					(prefab.GetComponent<Animation>() ?? prefab.AddComponent<Animation>()).AddClip(clip, clip.name);
				}
			}
		}

		// "ClassName.field < otherField": the art puts the field's objects under the other field's object, or beside the class's own object for ".."
		internal static string PlacedUnder(Type type, string field)
		{
			ReadPrefabList();
			string under;
			return s_prefabList.TryGetValue(type.Name + "." + field, out under) && under.StartsWith("<") ? under.Substring(1).TrimEnd('!', ' ').Trim() : null;
		}

		// "ClassName.listField[].member = v0 v1 …": the art's list holds one element per value, each with that member set
		internal static string[] ArtValues(Type type, string field, out string member)
		{
			ReadPrefabList();
			foreach (KeyValuePair<string, string> pair in s_prefabList)
			{
				if (pair.Key.StartsWith(type.Name + "." + field + "[].") && pair.Value.StartsWith("="))
				{
					member = pair.Key.Substring(type.Name.Length + field.Length + 4);
					return pair.Value.Substring(1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				}
			}
			member = null;
			return null;
		}

		// "ClassName.field !" (or "ClassName.field < otherField !"): the art keeps the field's objects hidden
		internal static bool Hidden(Type type, string field)
		{
			ReadPrefabList();
			string mark;
			return s_prefabList.TryGetValue(type.Name + "." + field, out mark) && mark.EndsWith("!");
		}

		// "ClassName.field > CellClass": the class of the cells the art holds under the field's object
		internal static Type CellsUnder(Type type, string field)
		{
			ReadPrefabList();
			string cells;
			return s_prefabList.TryGetValue(type.Name + "." + field, out cells) && cells.StartsWith(">") ? ComponentClass(cells.Substring(1).Trim()) : null;
		}

		// "ClassName.field.eventList > Method": the art has that event list of the field's object call the owner's method;
		// with '=', "ClassName.field.member = value": a value the art gives the field's object or a component on it;
		// with '^', "ClassName.field.Clip ^ child !child": the children of its object that the clip of the field's animation shows or hides
		internal static IEnumerable<KeyValuePair<string, string>> ArtEvents(Type type, string field, string mark = ">")
		{
			ReadPrefabList();
			string prefix = type.Name + "." + field + ".";
			foreach (KeyValuePair<string, string> entry in s_prefabList)
			{
				if (entry.Key.StartsWith(prefix) && entry.Value.StartsWith(mark))
					yield return new KeyValuePair<string, string>(entry.Key.Substring(prefix.Length), entry.Value.Substring(1).Trim());
			}
		}

		// "ClassName.field = Class1, Class2, …": the art's objects of that array field, one of each class (subclasses of its type)
		// ("A | B, C | …" in a [Serializable] value class: the classes of the entry-th value of an array of them)
		internal static Type[] ArtClasses(Type type, string field, int entry = -1)
		{
			ReadPrefabList();
			string classes;
			if (!s_prefabList.TryGetValue(type.Name + "." + field, out classes) || !classes.StartsWith("="))
				return null;
			string[] entries = classes.Substring(1).Split('|');
			if (entries.Length > 1 && (entry < 0 || entry >= entries.Length))
				return null;
			return Array.ConvertAll(entries[entries.Length > 1 ? entry : 0].Split(','), name => name.Trim() == "GameObject" ? typeof(GameObject) : ComponentClass(name.Trim()));
		}

		// "ClassName + Other + …", or "ClassName.field + Other + …" for the components on a plain object of that field
		internal static IEnumerable<Type> Beside(Type type, string field = null)
		{
			ReadPrefabList();
			string extras;
			if (s_prefabList.TryGetValue(field == null ? type.Name : type.Name + "." + field, out extras) && extras.StartsWith("+"))
			{
				foreach (string name in extras.Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
					yield return ComponentClass(name.Trim());
			}
		}

		static Type ComponentClass(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
						return t;
				}
			}
			return null;
		}
	}
}
