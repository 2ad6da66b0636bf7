// Stand-in for the Unity engine: the members the scripts call, and Engine, a small player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public enum TextAnchor { MiddleCenter }

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public record struct Color(float r, float g, float b, float a = 1f)
	{
		public static Color black => new Color(0f, 0f, 0f);
		public static Color white => new Color(1f, 1f, 1f);
		public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
	}

	public static class Screen { public static int width = 1080, height = 1920; }
	public static class Time { public static float time, deltaTime; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	/// <summary>
	/// Values live only in memory for the life of the process, unlike Unity, whose PlayerPrefs
	/// keeps them in persistent storage.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> s_ints = new();
		public static int GetInt(string key) => s_ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => s_ints[key] = value;
	}

	public record WaitForSeconds(float seconds);

	public class Object
	{
		public string name;
		internal bool m_destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => a is null || a.m_destroyed ? b is null || b.m_destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Here only a GameObject is destroyed, at once, and its children are left. Unity also
		/// destroys components passed to it, destroys children with their parent and delays
		/// destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject && Engine.s_objects.Remove(gameObject))
			{
				gameObject.m_components.ForEach(Engine.Kill);
				gameObject.m_destroyed = true;
			}
		}

		/// <summary>
		/// Copies only the object's own components, by shallow clone, and no children, unlike
		/// Unity, which copies the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name);
			copy.SetActive(false);
			copy.transform.parent = parent;
			foreach (var c in original.m_components) copy.Attach((Component)c.MemberwiseClone());
			copy.SetActive(original.activeSelf);
			return copy;
		}

		public static T FindObjectOfType<T>() => Engine.s_objects.Where(o => o.activeSelf).SelectMany(o => o.m_components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new();
		internal readonly List<Component> m_components = new();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.s_objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			m_components.ToList().ForEach(Engine.Wake);
		}

		public T AddComponent<T>() where T : Component => (T)Attach(Activator.CreateInstance<T>());
		public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

		internal Component Attach(Component component)
		{
			(component.gameObject, component.m_awake, component.m_started) = (this, false, false);
			m_components.Add(component);
			Engine.Wake(component);
			return component;
		}
	}

	public class Component : Object
	{
		internal bool m_awake, m_started;
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform { public Vector3 position; public Transform parent; }
	public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine); }
	public class Camera : Component { public float orthographicSize = 5f; }
	public class MeshRenderer : Component { public Material[] materials; }
	public class Animator : Component { public string playing; public void Play(string state) => playing = state; }

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new();
		public void SetColor(string name, Color color) => m_colors[name] = color;
		public Color GetColor(string name) => m_colors.GetValueOrDefault(name);
	}

	public static class Engine
	{
		internal static readonly List<GameObject> s_objects = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float until)> s_routines = new();
		static int s_frame;

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			s_frame++;
			foreach (var b in Live()) if (!b.m_started) { b.m_started = true; Send(b, "Start"); }
			foreach (var b in Live()) if (b.m_started) Send(b, "Update");
			foreach (var r in s_routines.ToList())
			{
				if (r.frame < s_frame && r.until <= Time.time && s_routines.Remove(r)) Step(r.owner, r.routine);
			}
		}

		/// <summary>Sets a field by name, private or inherited, as scene loading does.</summary>
		public static void SetField(object target, string field, object value) => ((FieldInfo)Member(target, field)).SetValue(target, value);

		/// <summary>Destroys every object; clears the clock and PlayerPrefs.</summary>
		public static void Reset()
		{
			s_objects.ToList().ForEach(Object.Destroy);
			PlayerPrefs.s_ints.Clear();
			Time.time = s_frame = 0;
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext() && owner != null)
			{
				s_routines.Add((owner, routine, s_frame, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f));
			}
		}

		internal static void Wake(Component c)
		{
			if (c.gameObject.activeSelf && !c.m_awake) { c.m_awake = true; Send(c, "Awake"); }
		}

		internal static void Kill(Component c)
		{
			if (c.m_awake) Send(c, "OnDestroy");
			c.m_destroyed = true;
			s_routines.RemoveAll(r => ReferenceEquals(r.owner, c));
		}

		static IEnumerable<MonoBehaviour> Live() =>
			s_objects.SelectMany(o => o.m_components).OfType<MonoBehaviour>().ToList().Where(b => b.m_awake && b != null && b.gameObject.activeSelf);

		// As in Unity, messages are found by name, public or not, and an exception is logged.
		static void Send(Component c, string message)
		{
			try { (Member(c, message) as MethodInfo)?.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}

		static MemberInfo Member(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (var m in t.GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) return m;
			}
			return null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; public Color color; public int fontSize; public TextAnchor alignment; }
	public class Image : Component { public Color color; }
	/// <summary>
	/// onClick here, like onEndEdit below, is a plain delegate called directly, unlike Unity, where
	/// both are UnityEvents used through AddListener and Invoke.
	/// </summary>
	public class Button : Component { public Action onClick; }

	public class InputField : Component
	{
		public enum ContentType { Standard, IntegerNumber }
		public ContentType contentType;
		public Action<string> onEndEdit;
	}
}
