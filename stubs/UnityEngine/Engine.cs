// Plain stand-in for the Unity engine (UnityEngine): the host's side of it, the scene, the frame loop,
// messages and registered assets. Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static bool quit;

		/// <summary>
		/// A GameObject kept outside the scene, as a prefab asset is: no messages until instantiated.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		public static void Asset(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static void Pointer(bool held, Vector3 position)
		{
			Input.held = held;
			Input.mousePosition = position;
		}

		/// <summary>
		/// Clears scene, time, prefs and assets; objects of the old scene then compare equal to null.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			scene.Clear();
			destroys.Clear();
			invokes.Clear();
			assets.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0f;
			quit = false;
			Pointer(false, Vector3.zero);
		}

		/// <summary>
		/// Runs one frame; false, without running it, once Application.Quit was called.
		/// </summary>
		public static bool Frame(float deltaTime)
		{
			if (quit)
			{
				return false;
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			StartNew();
			foreach (Component component in scene.SelectMany(go => go.components).ToArray().Where(c => c.started && Runs(c)))
			{
				Send(component, "Update", null);
			}
			foreach (Tuple<MonoBehaviour, string, float> call in invokes.Where(i => i.Item3 <= Time.time).ToArray())
			{
				invokes.Remove(call);
				if (call.Item1 != null)
				{
					Send(call.Item1, call.Item2, null);
				}
			}
			foreach (GameObject go in scene.Where(g => g.activeInHierarchy))
			{
				go.components.OfType<Rigidbody2D>().ToList().ForEach(body => go.transform.position += (Vector3)body.velocity * deltaTime);
				go.components.OfType<Rigidbody>().ToList().ForEach(body => go.transform.position += body.velocity * deltaTime);
			}
			destroys.ToList().ForEach(Kill);
			destroys.Clear();
			StartNew();
			return !quit;
		}

		/// <summary>
		/// Start for behaviours that have not started: at the frame's start for what the host made, and at
		/// its end for what the frame made, so all have started before the host's next collision.
		/// </summary>
		private static void StartNew()
		{
			foreach (Component component in scene.SelectMany(go => go.components).ToArray().Where(c => !c.started && Runs(c)))
			{
				component.started = true;
				Send(component, "Start", null);
			}
		}

		private static bool Runs(Component component)
		{
			Behaviour behaviour = component as Behaviour;
			return behaviour != null && behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeInHierarchy;
		}

		private static void Kill(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				go.transform.children.ToList().ForEach(child => Kill(child.gameObject));
				go.components.ToList().ForEach(Kill);
				go.transform.parent = null;
				scene.Remove(go);
			}
			else
			{
				Component component = (Component)obj;
				if (component.awoken)
				{
					Send(component, "OnDestroy", null);
				}
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		internal static void Enter(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
			if (go.activeInHierarchy)
			{
				go.components.ToList().ForEach(Wake);
			}
			go.transform.children.ToList().ForEach(child => Enter(child.gameObject));
		}

		internal static void Wake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				Send(component, "Awake", null);
			}
			if (Enabled(component))
			{
				Send(component, "OnEnable", null);
			}
		}

		internal static bool Enabled(Component component)
		{
			return !(component is Behaviour) || ((Behaviour)component).enabled;
		}

		/// <summary>
		/// Calls the most derived method of that name, private ones too, with the value when it takes one.
		/// </summary>
		internal static bool Send(Component component, string methodName, object value)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (method == null)
				{
					continue;
				}
				try
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
				return true;
			}
			return false;
		}
	}
}
