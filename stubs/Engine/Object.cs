// Stand-in for Unity's UnityEngine.Object and GameObject (the engine is not here): named objects in
// one scene list, components, activation with Awake/OnEnable/OnDisable, SendMessage, Instantiate and
// Destroy done at the end of the frame. A destroyed object == null, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		private string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static void Destroy(Object o)
		{
			Destroy(o, 0f);
		}

		public static void Destroy(Object o, float t)
		{
			if (o != null)
			{
				destroyQueue.Add(new KeyValuePair<Object, double>(o, Time.now + t));
			}
		}

		/// <summary>
		/// Runs at the end of each frame: destroys what is due.
		/// </summary>
		internal static void destroyDue()
		{
			foreach (KeyValuePair<Object, double> p in destroyQueue.FindAll(p => p.Value <= Time.now + 1e-4))
			{
				destroyQueue.Remove(p);
				if (p.Key != null)
				{
					p.Key.destroyNow();
				}
			}
		}

		internal virtual void destroyNow()
		{
			destroyed = true;
		}

		/// <summary>
		/// Clones a GameObject with its children and components; references inside the clone point
		/// at the clone's own objects, and its scripts wake as it enters the scene.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = ((GameObject)original).cloneTree(map);
			copy.name = original.name + "(Clone)";
			foreach (object o in map.Values)
			{
				foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(o);
					if (v != null && map.ContainsKey(v) && f.DeclaringType.IsSubclassOf(typeof(MonoBehaviour)))
					{
						f.SetValue(o, map[v]);
					}
				}
			}
			if (copy.activeInHierarchy)
			{
				copy.scriptsInTree().FindAll(m => m.gameObject.activeInHierarchy).ForEach(m => m.activate());
			}
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = (object)a != null && !a.destroyed;
			bool bLive = (object)b != null && !b.destroyed;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Every live object of the scene, in creation order; the loop and the host walk it.
		/// </summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public string tag = "Untagged";
		private bool active = true;
		/// <summary>
		/// A prefab loaded by Resources: outside the scene, its scripts never run.
		/// </summary>
		internal bool asset;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)attach(new Transform());
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		private Component attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that t requires first; a script wakes at once on an active object.
		/// </summary>
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent required in t.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component c = attach((Component)Activator.CreateInstance(t));
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && activeInHierarchy)
			{
				m.activate();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type t)
		{
			return components.Find(c => t.IsInstanceOfType(c) && !c.destroyed);
		}

		/// <summary>
		/// The scripts of this object and its children, each with its object, depth first.
		/// </summary>
		internal List<MonoBehaviour> scriptsInTree()
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (Component c in components)
			{
				if (c is MonoBehaviour)
				{
					result.Add((MonoBehaviour)c);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				result.AddRange(child.gameObject.scriptsInTree());
			}
			return result;
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			List<MonoBehaviour> before = scriptsInTree().FindAll(m => m.gameObject.activeInHierarchy);
			active = value;
			foreach (MonoBehaviour m in value ? scriptsInTree().FindAll(m => m.gameObject.activeInHierarchy) : before)
			{
				if (value)
				{
					m.activate();
				}
				else
				{
					m.deactivate();
				}
			}
		}

		/// <summary>
		/// Calls the named method, private too, on each script of this object; arg is converted to
		/// its one parameter.
		/// </summary>
		public void SendMessage(string methodName, object arg = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					((MonoBehaviour)c).call(methodName, arg);
				}
			}
		}

		internal GameObject cloneTree(Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components)
			{
				if (c != transform)
				{
					map[c] = copy.attach(c.copy());
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.cloneTree(map).transform.parent = copy.transform;
			}
			return copy;
		}

		internal override void destroyNow()
		{
			if (destroyed)
			{
				return;
			}
			if (activeInHierarchy)
			{
				SetActive(false);
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.destroyNow();
			}
			transform.parent = null;
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			destroyed = true;
			all.Remove(this);
		}
	}
}
