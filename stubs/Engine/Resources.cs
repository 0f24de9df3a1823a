// Stand-in for Unity's Resources and for the scene data that Unity loads (the engine is not here):
// a file Resources/PATH.txt or .json beside the program is a TextAsset; other paths are prefabs, a
// GameObject named by the path's last part holding the script of that name where the game has one;
// a Material, AudioClip or atlas is a blank placeholder. Scene.fill sets the null public fields of a
// script as a saved scene or prefab holds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		private static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (loaded.ContainsKey(key))
			{
				return loaded[key];
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string file = new[] { ".txt", ".json" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
			Object result;
			if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
			{
				result = new TextAsset { text = File.ReadAllText(file) };
			}
			else if (type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = new GameObject(name);
				GameObject.all.Remove(prefab);
				prefab.asset = true;
				Type script = Scene.findType(name);
				if (script != null && script.IsSubclassOf(typeof(Component)))
				{
					Scene.fill(prefab.AddComponent(script));
				}
				result = prefab;
			}
			else
			{
				result = (Object)Activator.CreateInstance(type);
			}
			result.name = name;
			loaded[key] = result;
			return result;
		}
	}

	/// <summary>
	/// What Unity's saved scenes and prefabs hold, for the host and for Resources.
	/// </summary>
	public static class Scene
	{
		/// <summary>
		/// The class of that name in the program: a script of the game or a stand-in component.
		/// </summary>
		public static Type findType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && t.IsClass)).FirstOrDefault(t => t != null);
		}

		/// <summary>
		/// Adds script type, its fields filled before it wakes, to the scene object of that name, made
		/// when there is none.
		/// </summary>
		public static Component open(Type type, string name)
		{
			GameObject go = GameObject.all.Find(g => g.name == name) ?? new GameObject(name);
			go.asset = true;
			Component c = go.GetComponent(type) ?? go.AddComponent(type);
			fill(c);
			go.asset = false;
			go.scriptsInTree().FindAll(m => m.gameObject.activeInHierarchy && !m.awoken).ForEach(m => m.activate());
			return c;
		}

		/// <summary>
		/// Each null public field of a script of a component or GameObject type gets a new object
		/// holding that type, under a holder child named after the field; arrays of those get 9,
		/// other arrays start empty. The new scripts are filled the same way, three levels deep.
		/// </summary>
		public static void fill(Component c, int depth = 0)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null || !f.DeclaringType.IsSubclassOf(typeof(MonoBehaviour)) || depth > 3)
				{
					continue;
				}
				if (isSceneType(t))
				{
					f.SetValue(c, make(c, f.Name, t, depth));
				}
				else if (t.IsArray)
				{
					Type e = t.GetElementType();
					Array a = Array.CreateInstance(e, isSceneType(e) ? 9 : 0);
					for (int i = 0; i < a.Length; i++)
					{
						a.SetValue(make(c, f.Name + "[" + i + "]", e, depth), i);
					}
					f.SetValue(c, a);
				}
			}
		}

		private static bool isSceneType(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
		}

		private static object make(Component owner, string holderName, Type t, int depth)
		{
			GameObject holder = new GameObject(holderName);
			holder.transform.parent = owner.transform;
			GameObject inner = new GameObject(t.Name);
			inner.transform.parent = holder.transform;
			if (t == typeof(GameObject))
			{
				return inner;
			}
			Component c = inner.GetComponent(t) ?? inner.AddComponent(t);
			fill(c, depth + 1);
			return c;
		}
	}
}
