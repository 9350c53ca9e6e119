// Stand-in for the Unity player that hosts the scripts: it wakes, enables and disables behaviours as
// their objects change, runs frames of Start, Update, coroutines and the render callback, delivers
// messages by name, clones and destroys objects, and unloads a scene with its static state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.05f;
		public static float time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
			public bool dead;
		}

		public static GameObject[] Objects
		{
			get { return objects.ToArray(); }
		}

		public static void Run(float seconds)
		{
			// Every frame is a fixed 0.05 seconds of game time, unlike Unity, where frame length
			// varies.
			for (float end = time + seconds - FrameTime / 2; time < end; time += FrameTime)
			{
				foreach (MonoBehaviour b in Behaviours().Where(b => b.live && !b.started))
				{
					b.started = true;
					Call(b, "Start");
				}
				foreach (MonoBehaviour b in Behaviours().Where(b => b.live && b.started))
				{
					Call(b, "Update");
				}
				foreach (Routine r in routines.ToArray().Where(r => !r.dead && r.at <= time + 0.001f))
				{
					Step(r);
				}
				foreach (Camera c in Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null).ToArray())
				{
					Camera.current = c;
					// Every live behaviour is called once for each active camera. Unity calls
					// OnWillRenderObject only on scripts whose object has a renderer visible to
					// that camera.
					foreach (MonoBehaviour b in Behaviours().Where(b => b.live))
					{
						Call(b, "OnWillRenderObject");
					}
				}
			}
		}

		/// <summary>
		/// Clears static fields as part of the reset; unloading a scene in Unity leaves static
		/// fields in place.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject o in Objects.Where(o => o.transform.parent == null))
			{
				Destroy(o);
			}
			string[] assemblies = { "Assembly-CSharp", typeof(Host).Assembly.GetName().Name };
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => assemblies.Contains(a.GetName().Name)))
			{
				foreach (FieldInfo f in assembly.GetTypes().Where(t => !t.ContainsGenericParameters).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(f => !f.IsLiteral))
				{
					object value = f.GetValue(null);
					if (value is IList && !(value is Array))
					{
						((IList)value).Clear();
					}
					else if (value is IDictionary)
					{
						((IDictionary)value).Clear();
					}
					else if (!f.IsInitOnly && (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType) || (f.FieldType.IsValueType && f.DeclaringType.Assembly == typeof(Host).Assembly)))
					{
						f.SetValue(null, null);
					}
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).ToArray();
		}

		internal static GameObject[] Tree(GameObject o)
		{
			return new[] { o }.Concat(o.transform.children.ToArray().SelectMany(c => Tree(c.gameObject))).ToArray();
		}

		internal static void Refresh(GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
			{
				if (o.activeInHierarchy && !b.live)
				{
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
					if (o.activeInHierarchy && !b.live)
					{
						b.live = true;
						Call(b, "OnEnable");
					}
				}
				else if (!o.activeInHierarchy && b.live)
				{
					b.live = false;
					routines.ForEach(r => r.dead |= r.owner == b);
					routines.RemoveAll(r => r.dead);
					Call(b, "OnDisable");
				}
			}
			foreach (Transform child in o.transform.children.ToArray())
			{
				Refresh(child.gameObject);
			}
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (r.body.MoveNext())
			{
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.at = time + (wait != null ? wait.seconds : FrameTime / 2);
			}
			else
			{
				r.dead = true;
			}
			routines.RemoveAll(x => x.dead);
		}

		internal static bool Call(object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && Fits(m.GetParameters(), args));
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(method.IsStatic ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static bool Fits(ParameterInfo[] parameters, object[] args)
		{
			return parameters.Length == args.Length && parameters.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(fits => fits);
		}

		internal static void Send(GameObject[] targets, string methodName, object[] args, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject o in targets.Where(o => o.activeInHierarchy))
			{
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
				{
					received |= Call(b, methodName, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal static Object Clone(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is MonoBehaviour).ToArray())
			{
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						Object mapped;
						f.SetValue(pair.Value, value is Object && map.TryGetValue((Object)value, out mapped) ? mapped : value);
					}
				}
			}
			Refresh(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			// Copies only the local position and scale, whereas Unity's Instantiate also copies
			// rotation.
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once, unlike Unity's Destroy, which delays it until after
		/// the current Update loop.
		/// </summary>
		internal static void Destroy(Object o)
		{
			GameObject target = o as GameObject;
			if (target == null)
			{
				o.destroyed = true;
				return;
			}
			GameObject[] tree = Tree(target);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			Refresh(target);
			target.transform.SetParent(null);
			objects.RemoveAll(g => tree.Contains(g));
		}
	}
}
