// Stand-in for the Unity engine (UnityEngine): the object model, the values and the services that
// the scripts call. Host.cs plays the engine's frame loop and delivers its messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return Host.Clone(original);
		}

		public static void Destroy(Object o)
		{
			Host.Destroy(o);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return Host.Tree(gameObject).Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Host.Send(Host.Tree(gameObject), methodName, new[] { parameter }, options);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool live;
		internal bool started;

		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Start(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			Host.Start(this, (IEnumerator)method.Invoke(this, null));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				Host.Refresh(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Host.Refresh(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			Host.Send(new[] { this }, methodName, new object[0], SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Host.Send(new[] { this }, methodName, new[] { value }, SendMessageOptions.RequireReceiver);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				SetParent(value);
				Host.Refresh(gameObject);
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y)
			: this(x, y, 0)
		{
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This is a writable field here; in Unity, Camera.current is read-only and set by the
		/// engine during rendering.
		/// </summary>
		public static Camera current;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>
		/// Always returns true, while Unity returns false when no clip has that name.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		/// <summary>
		/// Stays true for the last name played, as nothing here ends a clip; Unity gives false once
		/// the clip finishes.
		/// </summary>
		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Stores ints only, in memory; Unity's PlayerPrefs also keeps floats and strings and saves
		/// them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	// Stand-in for the Android device's Java side: a static call is recorded and logged.
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();

		public AndroidJavaClass(string className)
			: base(className)
		{
		}

		/// <summary>
		/// Records and logs the call text instead of invoking the Java method as Unity does on
		/// Android.
		/// </summary>
		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			Calls.Add(call);
			Debug.Log(call);
		}

		/// <summary>
		/// Reads no Java field; it returns a new object named by the class and field.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}
