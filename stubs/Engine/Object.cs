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

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)attach(new Transform());
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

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

		public Component AddComponent(Type t)
		{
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
