// Stands in for the Unity engine: the engine's own components (Animation, AudioSource, Camera, Collider,
// Renderer, ParticleSystem). Nothing is drawn or heard; each keeps the state the scripts set and read back,
// and playing lasts the clip's length in game time (blank clips have length 0, so they finish at once);
// a clip's end event (prefabs.txt) calls the object's script method then.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal string m_name;
		internal AnimationClip m_clip;
		internal bool m_playing;
		internal float m_time;
		internal float m_playedAt;

		public string name { get { return m_name; } }
		public AnimationClip clip { get { return m_clip; } }
		public float length { get { return m_clip != null ? m_clip.length : 0f; } }
		public float speed = 1f;

		public float time
		{
			get { return m_playing ? m_time + (Time.time - m_playedAt) * speed : m_time; }
			set
			{
				m_time = value;
				m_playedAt = Time.time;
			}
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}

		internal bool Playing
		{
			get
			{
				float t = time;
				return m_playing && t >= 0f && t < length;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_states = new List<AnimationState>();
		AnimationClip m_clip;
		bool m_clipSet;

		public bool playAutomatically = true;

		// Until set, a blank clip named after the object (the art's clip is not here).
		public AnimationClip clip
		{
			get
			{
				if (!m_clipSet)
				{
					m_clip = new AnimationClip();
					m_clip.name = name;
					m_clipSet = true;
				}
				return m_clip;
			}
			set
			{
				m_clip = value;
				m_clipSet = true;
			}
		}

		// A clip the animation was not given is a blank one of that name (art is not here).
		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		AnimationState State(string name)
		{
			foreach (AnimationState s in m_states)
			{
				if (s.m_name == name)
					return s;
			}
			AnimationClip blank = new AnimationClip();
			blank.name = name;
			return AddState(blank, name);
		}

		AnimationState AddState(AnimationClip clip, string name)
		{
			AnimationState state = new AnimationState();
			state.m_name = name;
			state.m_clip = clip;
			m_states.Add(state);
			return state;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			m_states.RemoveAll(s => s.m_name == newName);
			AddState(clip, newName);
		}

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationState s in m_states)
			{
				if (s.m_name == name)
					return s.m_clip;
			}
			return null;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states)
				{
					if (s.Playing)
						return true;
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			return State(name).Playing;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			foreach (AnimationState s in m_states)
				s.m_playing = false;
			AnimationState state = State(animation);
			state.m_playing = true;
			state.time = state.speed < 0f ? state.length : 0f;
			foreach (string path in state.m_clip != null && state.m_clip.m_shows != null ? state.m_clip.m_shows : new string[0])
				transform.Find(path.TrimStart('!')).gameObject.SetActive(!path.StartsWith("!"));
			if (state.m_clip != null && state.m_clip.m_endEvent != null)
				Engine.SendLater(m_gameObject, state.m_clip.m_endEvent, state.length);
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public AnimationState PlayQueued(string animation)
		{
			Play(animation);
			return State(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in m_states)
				Stop(s);
		}

		public void Stop(string name)
		{
			Stop(State(name));
		}

		static void Stop(AnimationState s)
		{
			s.m_playing = false;
			s.m_time = 0f;
		}

		public void Rewind()
		{
			foreach (AnimationState s in m_states)
				s.time = 0f;
		}

		public void Rewind(string name)
		{
			State(name).time = 0f;
		}

		public void Sample()
		{
		}

		public IEnumerator GetEnumerator()
		{
			if (clip != null)
				State(clip.name);
			return new List<AnimationState>(m_states).GetEnumerator();
		}

		internal override void CopyState(Component source)
		{
			base.CopyState(source);
			Animation a = (Animation)source;
			m_clip = a.m_clip;
			m_clipSet = a.m_clipSet;
			playAutomatically = a.playAutomatically;
			foreach (AnimationState s in a.m_states)
				AddState(s.m_clip, s.m_name).speed = s.speed;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		float m_time;
		float m_playedAt;

		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public float time
		{
			get
			{
				float t = m_playing ? m_time + Time.realtimeSinceStartup - m_playedAt : m_time;
				float length = clip != null ? clip.length : 0f;
				if (loop && length > 0f)
					t %= length;
				return t;
			}
			set
			{
				m_time = value;
				m_playedAt = Time.realtimeSinceStartup;
			}
		}

		public bool isPlaying
		{
			get
			{
				if (!m_playing || clip == null)
					return false;
				return loop || m_time + Time.realtimeSinceStartup - m_playedAt < clip.length;
			}
		}

		public void Play()
		{
			if (!m_playing && !isPaused)
				m_time = 0f;
			m_playing = true;
			isPaused = false;
			m_playedAt = Time.realtimeSinceStartup;
		}

		bool isPaused;

		public void Pause()
		{
			if (!m_playing)
				return;
			m_time = time;
			m_playing = false;
			isPaused = true;
		}

		public void Stop()
		{
			m_playing = false;
			isPaused = false;
			m_time = 0f;
		}

		internal override void CopyState(Component source)
		{
			base.CopyState(source);
			AudioSource a = (AudioSource)source;
			clip = a.clip;
			loop = a.loop;
			volume = a.volume;
		}
	}

	public sealed class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 1f;

		public bool isOrthoGraphic
		{
			get { return orthographic; }
			set { orthographic = value; }
		}

		public int pixelWidth { get { return Screen.width; } }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				}
				return null;
			}
		}

		// An orthographic view: orthographicSize is half the screen's height in world units.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float scale = Screen.height * 0.5f / orthographicSize;
			return new Vector3(local.x * scale + Screen.width * 0.5f, local.y * scale + Screen.height * 0.5f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = orthographicSize / (Screen.height * 0.5f);
			Vector3 local = new Vector3((position.x - Screen.width * 0.5f) * scale, (position.y - Screen.height * 0.5f) * scale, 0f);
			return new Ray(transform.TransformPoint(local), transform.rotation * Vector3.forward);
		}

		internal override void CopyState(Component source)
		{
			base.CopyState(source);
			orthographic = ((Camera)source).orthographic;
			orthographicSize = ((Camera)source).orthographicSize;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal override void CopyState(Component source)
		{
			enabled = ((Collider)source).enabled;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void CopyState(Component source)
		{
			base.CopyState(source);
			center = ((BoxCollider)source).center;
			size = ((BoxCollider)source).size;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material(Shader.Find("Unlit/Texture"));

		internal override void CopyState(Component source)
		{
			enabled = ((Renderer)source).enabled;
			material = ((Renderer)source).material;
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		internal override void CopyState(Component source)
		{
			base.CopyState(source);
			sprite = ((SpriteRenderer)source).sprite;
		}
	}

	// No particles are drawn here.
	public sealed class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}
}
