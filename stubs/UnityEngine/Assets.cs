// Stands in for the Unity engine: the asset types (Texture, Texture2D, Material, Shader, Sprite, AudioClip,
// AnimationClip, TextAsset, AssetBundle). There is no drawing or sound: an asset keeps what the scripts read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_width;
		internal int m_height;

		public int width { get { return m_width; } }
		public int height { get { return m_height; } }
	}

	public enum TextureFormat
	{
		RGBA32 = 4
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_image;		// the image file it was loaded from

		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		// Takes the size from a PNG header; other formats keep the size.
		public bool LoadImage(byte[] data)
		{
			m_image = data;
			if (IsPng(data) && data.Length >= 24)
			{
				m_width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				m_height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return data != null && data.Length > 0;
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			return IsPng(m_image) ? m_image : BlankPng(Math.Max(m_width, 1), Math.Max(m_height, 1));
		}

		static bool IsPng(byte[] data)
		{
			return data != null && data.Length > 8 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G';
		}

		// A transparent RGBA image.
		static byte[] BlankPng(int width, int height)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			MemoryStream header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
				z.Write(new byte[(width * 4 + 1) * height], 0, (width * 4 + 1) * height);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(Stream s, int v)
		{
			s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			Array.Copy(data, 0, body, 4, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, data.Length);
			s.Write(body, 0, body.Length);
			WriteInt(s, (int)~crc);
		}
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!s_shaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				s_shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

		public Shader shader;
		public Color color = Color.white;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			m_textures[propertyName] = texture;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			sprite.name = texture != null ? texture.name : "";
			return sprite;
		}
	}

	public sealed class AudioClip : Object
	{
		internal float m_length;

		public float length { get { return m_length; } }

		// The length from a WAV header (a header alone makes a silent clip of that length); else 0.
		internal static AudioClip FromFile(string name, byte[] data)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			if (data != null && data.Length >= 44 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
			{
				int byteRate = BitConverter.ToInt32(data, 28);
				for (int at = 12; at + 8 <= data.Length; at += 8 + BitConverter.ToInt32(data, at + 4))
				{
					if (Encoding.ASCII.GetString(data, at, 4) == "data" && byteRate > 0)
					{
						clip.m_length = (float)BitConverter.ToUInt32(data, at + 4) / byteRate;
						break;
					}
				}
			}
			return clip;
		}
	}

	// Only blank clips here (the art is not).
	public sealed class AnimationClip : Object
	{
		internal string m_endEvent;		// the script method the art's event at the clip's end calls (prefabs.txt)
		internal string[] m_shows;		// the children (paths under the animation's object) the clip shows, or hides ("!path") (prefabs.txt)

		public float length { get { return 0f; } }
	}

	public class TextAsset : Object
	{
		byte[] m_bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_bytes = bytes;
		}

		public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
		public byte[] bytes { get { return m_bytes; } }

		public override string ToString() { return text; }
	}

	// A bundle here is a zip archive of asset files (the same kinds as under Resources).
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						MemoryStream data = new MemoryStream();
						using (Stream s = entry.Open())
							s.CopyTo(data);
						bundle.m_files[entry.FullName] = data.ToArray();
					}
				}
			}
			catch (InvalidDataException)
			{
				Debug.LogWarning("AssetBundle: the data is not a bundle");
			}
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.assetBundle = bundle;
			request.m_isDone = true;
			return request;
		}

		public Object Load(string name)
		{
			return Load(name, typeof(Object));
		}

		public Object Load(string name, Type type)
		{
			foreach (KeyValuePair<string, byte[]> file in m_files)
			{
				if (Path.GetFileNameWithoutExtension(file.Key).Equals(name, StringComparison.OrdinalIgnoreCase))
				{
					Object asset = Resources.FromFile(name, Path.GetExtension(file.Key), file.Value, type);
					if (type.IsInstanceOfType(asset))
						return asset;
				}
			}
			return Resources.Blank(name, type);
		}

		public Object[] LoadAll()
		{
			List<Object> all = new List<Object>();
			foreach (KeyValuePair<string, byte[]> file in m_files)
				all.Add(Resources.FromFile(Path.GetFileNameWithoutExtension(file.Key), Path.GetExtension(file.Key), file.Value, typeof(Object)));
			return all.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			m_files.Clear();
		}
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}
