// Stand-ins for Unity's built-in components and assets (the engine is not here; nothing is drawn or
// played): Camera, Renderer, TrailRenderer, Material, ParticleEmitter, Animation, AudioSource,
// AudioClip, TextAsset and the script attributes. Each keeps and shows the state scripts give it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		/// <summary>
		/// The first enabled camera tagged "MainCamera" on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null && g.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// An orthographic view straight along z through the camera's position: orthographicSize is
		/// half the screen's height in world units.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			// Camera rotation and rect play no part here, unlike Unity, whose result follows the
			// camera's rotation, projection and viewport rect.
			return new Vector3(Screen.width / 2f * (1 + d.x / (orthographicSize * aspect)), Screen.height / 2f * (1 + d.y / orthographicSize), d.z);
		}

		public override string ToString()
		{
			return "Camera rect " + rect + " orthographicSize " + orthographicSize;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public bool HasProperty(string propertyName) { return properties.ContainsKey(propertyName); }
		public Color GetColor(string propertyName) { return HasProperty(propertyName) ? (Color)properties[propertyName] : new Color(0, 0, 0, 0); }
		public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		internal Material copy()
		{
			Material m = (Material)MemberwiseClone();
			m.properties.Clear();
			foreach (KeyValuePair<string, object> p in properties)
			{
				m.properties[p.Key] = p.Value;
			}
			return m;
		}

		public override string ToString()
		{
			return "Material " + name + " offset " + mainTextureOffset + " scale " + mainTextureScale + string.Concat(properties.Select(p => " " + p.Key + "=" + p.Value));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		public override string ToString()
		{
			return GetType().Name + (enabled ? " enabled " : " disabled ") + material;
		}
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		public float minEmission;
		public float maxEmission;

		public override string ToString()
		{
			return "ParticleEmitter emission " + minEmission + " to " + maxEmission;
		}
	}

	public enum AnimationBlendMode
	{
		Blend,
		Additive
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;
		public float speed = 1f;
		public bool enabled;
		public float weight;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// The clip last started by Play or CrossFade; a clip is one second long until set.
		/// </summary>
		public string playing;

		public AnimationState this[string clipName]
		{
			get
			{
				// An unknown clip name makes a new state here, unlike Unity, which gives null for
				// a clip the component does not hold.
				if (!states.ContainsKey(clipName))
				{
					AnimationState state = new AnimationState();
					state.name = clipName;
					states[clipName] = state;
				}
				return states[clipName];
			}
		}

		internal override Component copy()
		{
			Animation a = (Animation)base.copy();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}

		public void Play(string clipName)
		{
			CrossFade(clipName);
		}

		public void CrossFade(string clipName)
		{
			// The switch happens at once, unlike Unity, where CrossFade fades in over time. Play
			// here turns off only the clip last started, while Unity's Play by default stops every
			// clip on the same layer.
			if (playing != null)
			{
				this[playing].enabled = false;
			}
			playing = clipName;
			this[clipName].enabled = true;
		}

		public override string ToString()
		{
			return "Animation playing " + playing + string.Concat(states.Values.Where(s => s.enabled && s.name != playing).Select(s => ", " + s.name + " " + s.blendMode + " layer " + s.layer));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}

		public override string ToString()
		{
			return "AudioSource played " + string.Join(", ", played);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine
{
	/// <summary>
	/// There are no scenes here: loading one records its name.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}
}
