// Stand-in for Unity's Component, Behaviour and MonoBehaviour (the engine is not here): script
// messages found by reflection, coroutines with yield null and WaitForSeconds, and the frame loop
// step(deltaTime) that the host drives: Start, Update, coroutines, LateUpdate, then the destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// A copy for Instantiate; a renderer's material is copied with it.
		/// </summary>
		internal virtual Component copy()
		{
			Component c = (Component)MemberwiseClone();
			Renderer r = c as Renderer;
			if (r != null && r.material != null)
			{
				r.material = r.material.copy();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Components of type T on this object and its descendants that are active, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> result = new List<T>();
			collect(gameObject, result);
			return result.ToArray();
		}

		private static void collect<T>(GameObject go, List<T> result) where T : Component
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components)
			{
				if (c is T && !c.destroyed)
				{
					result.Add((T)c);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				collect(child.gameObject, result);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		private bool started;
		private List<Routine> routines = new List<Routine>();

		private class Routine
		{
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal override Component copy()
		{
			MonoBehaviour m = (MonoBehaviour)base.copy();
			m.awoken = false;
			m.started = false;
			m.routines = new List<Routine>();
			return m;
		}

		private bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		internal void activate()
		{
			if (!awoken)
			{
				awoken = true;
				call("Awake", null);
			}
			if (enabled)
			{
				call("OnEnable", null);
			}
		}

		internal void deactivate()
		{
			routines.Clear();
			if (enabled)
			{
				call("OnDisable", null);
			}
		}

		/// <summary>
		/// Calls the named method of this script, private too, with no argument or with arg
		/// converted to its parameter; a missing method does nothing. An exception is logged, as
		/// Unity does, and the loop goes on.
		/// </summary>
		internal object call(string methodName, object arg)
		{
			MethodInfo method = null;
			for (Type t = GetType(); t != null && method == null; t = t.BaseType)
			{
				method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == methodName && m.GetParameters().Length <= 1);
			}
			if (method == null)
			{
				return null;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				args[0] = arg == null || type.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, type);
			}
			try
			{
				return method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine();
			r.body = routine;
			routines.Add(r);
			advance(r);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)call(methodName, null));
		}

		/// <summary>
		/// Runs the routine to its next yield: yield null waits a frame, WaitForSeconds its time.
		/// </summary>
		private void advance(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.until = Time.now + (wait != null ? wait.seconds : 0f);
		}

		/// <summary>
		/// One frame of the scene: Start once before a script's first Update, Update, coroutines,
		/// LateUpdate, then the destroys that are due. Only scripts that are enabled on objects active
		/// in the hierarchy run.
		/// </summary>
		public static void step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Time.frameCount++;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null)
				{
					scripts.AddRange(go.scriptsInTree());
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (m.live && !m.started)
				{
					m.started = true;
					m.call("Start", null);
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (m.live && m.started)
				{
					m.call("Update", null);
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				foreach (Routine r in m.routines.ToArray())
				{
					if (m.live && r.frame < Time.frameCount && Time.now + 1e-4 >= r.until && m.routines.Contains(r))
					{
						m.advance(r);
					}
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (m.live && m.started)
				{
					m.call("LateUpdate", null);
				}
			}
			destroyDue();
		}
	}
}
