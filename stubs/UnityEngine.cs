// Stand-in for the Unity engine (namespace UnityEngine), which runs only inside the engine. It holds
// only the members that src/ calls and the few that the host program (example/) needs to build a
// scene and run frames; it renders nothing and writes what the GUI draws to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
public struct Vector3
{
	public float x;
	public float y;
	public float z;

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion
{
	public float x;
	public float y;
	public float z;
	public float w;

	public static Quaternion identity { get { Quaternion q = new Quaternion(); q.w = 1; return q; } }
}

public struct Matrix4x4
{
	public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

	/// <summary>
	/// Translation, rotation and scale in one matrix.
	/// </summary>
	public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
	{
		float x = q.x, y = q.y, z = q.z, w = q.w;
		Matrix4x4 m = new Matrix4x4();
		m.m00 = (1 - 2 * (y * y + z * z)) * s.x; m.m01 = 2 * (x * y - z * w) * s.y; m.m02 = 2 * (x * z + y * w) * s.z; m.m03 = pos.x;
		m.m10 = 2 * (x * y + z * w) * s.x; m.m11 = (1 - 2 * (x * x + z * z)) * s.y; m.m12 = 2 * (y * z - x * w) * s.z; m.m13 = pos.y;
		m.m20 = 2 * (x * z - y * w) * s.x; m.m21 = 2 * (y * z + x * w) * s.y; m.m22 = (1 - 2 * (x * x + y * y)) * s.z; m.m23 = pos.z;
		m.m33 = 1;
		return m;
	}
}

public struct Color
{
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r, float g, float b, float a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color black { get { return new Color(0, 0, 0, 1); } }
	public static Color blue { get { return new Color(0, 0, 1, 1); } }
	public static Color green { get { return new Color(0, 1, 0, 1); } }
	public static Color cyan { get { return new Color(0, 1, 1, 1); } }
	public static Color red { get { return new Color(1, 0, 0, 1); } }
	public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
	}
}

public struct Rect
{
	public float x;
	public float y;
	public float width;
	public float height;

	public Rect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
	}
}

public static class Mathf
{
	public const float PI = (float)Math.PI;

	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Cos(float f) { return (float)Math.Cos(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Max(float a, float b) { return Math.Max(a, b); }

	/// <summary>
	/// 1 for zero and positive values, -1 for negative ones.
	/// </summary>
	public static float Sign(float f) { return f >= 0 ? 1 : -1; }
}

public static class Random
{
	private static System.Random _random = new System.Random();

	/// <summary>
	/// A float between min and max, both included.
	/// </summary>
	public static float Range(float min, float max)
	{
		return min + (max - min) * (float)(_random.Next() / (double)(int.MaxValue - 1));
	}

	/// <summary>
	/// An int from min up to max, max excluded.
	/// </summary>
	public static int Range(int min, int max)
	{
		return _random.Next(min, max);
	}
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine(message);
	}
}

/// <summary>
/// The frame's delta time, set by the host before each frame.
/// </summary>
public static class Time
{
	public static float deltaTime;
}

public enum KeyCode
{
	None,
	Escape
}

/// <summary>
/// Answers what the host set for the current frame.
/// </summary>
public static class Input
{
	public static Vector3 mousePosition;
	public static bool mouseButton0;
	public static KeyCode keyDown;

	public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
	public static bool GetMouseButton(int button) { return button == 0 && mouseButton0; }
}

public static class SleepTimeout
{
	public const int NeverSleep = -1;
}

public static class Screen
{
	public static int width = 320;
	public static int height = 480;
	public static int sleepTimeout;
}

public static class Application
{
	/// <summary>
	/// Read by the host, which stops after the frame.
	/// </summary>
	public static bool quitRequested;

	public static void Quit()
	{
		quitRequested = true;
	}
}

public class Texture
{
}

public class GUIStyle
{
}

public class GUISkin
{
	public GUIStyle label = new GUIStyle();
	public GUIStyle textArea = new GUIStyle();
}

/// <summary>
/// Draws by writing to standard output.
/// </summary>
public static class GUI
{
	public static Matrix4x4 matrix;
	public static Color color = new Color(1, 1, 1, 1);

	public static void Label(Rect position, string text, GUIStyle style)
	{
		Console.WriteLine("GUI label " + position + ": " + text);
	}

	public static void DrawTexture(Rect position, Texture image)
	{
		Console.WriteLine("GUI texture " + position + " color " + color);
	}
}

public class GameObject
{
	private static List<GameObject> _scene = new List<GameObject>();

	public string name;
	public bool active = true;
	public Transform transform;
	private List<Component> _components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		_scene.Add(this);
	}

	/// <summary>
	/// The objects of the loaded scene.
	/// </summary>
	internal static List<GameObject> scene { get { return _scene; } }

	/// <summary>
	/// Forgets every object, as loading another scene does.
	/// </summary>
	public static void ClearScene()
	{
		_scene.Clear();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		_components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component
	{
		foreach (Component c in _components)
		{
			if (c is T)
				return (T)c;
		}
		return null;
	}

	/// <summary>
	/// Calls the named method, public or private, on every MonoBehaviour of this object.
	/// </summary>
	private void SendMessage(string methodName)
	{
		foreach (Component c in _components.ToArray())
		{
			MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (c is MonoBehaviour && method != null)
				method.Invoke(c, null);
		}
	}

	/// <summary>
	/// SendMessage to this object and all below it; the receivers are those active when it is sent.
	/// </summary>
	public void BroadcastMessage(string methodName)
	{
		List<GameObject> receivers = new List<GameObject>();
		CollectActive(receivers);
		foreach (GameObject o in receivers)
			o.SendMessage(methodName);
	}

	private void CollectActive(List<GameObject> receivers)
	{
		if (!active)
			return;
		receivers.Add(this);
		foreach (Transform child in transform._children)
			child.gameObject.CollectActive(receivers);
	}
}

public class Component
{
	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

	public void BroadcastMessage(string methodName)
	{
		gameObject.BroadcastMessage(methodName);
	}
}

public class MonoBehaviour : Component
{
}

/// <summary>
/// Position and scale are kept as they are set; the parent only orders the hierarchy.
/// </summary>
public class Transform : Component
{
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal List<Transform> _children = new List<Transform>();
	private Transform _parent;

	public Transform parent
	{
		get { return _parent; }
		set
		{
			if (_parent != null)
				_parent._children.Remove(this);
			_parent = value;
			if (_parent != null)
				_parent._children.Add(this);
		}
	}
}

public class Material
{
	private Dictionary<string, Color> _colors = new Dictionary<string, Color>();

	public void SetColor(string name, Color color) { _colors[name] = color; }
	public Color GetColor(string name) { Color c; _colors.TryGetValue(name, out c); return c; }
	public bool HasProperty(string name) { return _colors.ContainsKey(name); }
}

public class Renderer : Component
{
	public bool enabled = true;
	public Material material = new Material();
}

public class ParticleEmitter : Component
{
	public bool emit = true;
}

public class Collider : Component
{
}

/// <summary>
/// A sphere of radius around the object's position.
/// </summary>
public class SphereCollider : Collider
{
	public float radius = 0.5f;
}

public struct Ray
{
	public Vector3 origin;
	public Vector3 direction;

	public Vector3 GetPoint(float distance)
	{
		return new Vector3(origin.x + direction.x * distance, origin.y + direction.y * distance, origin.z + direction.z * distance);
	}
}

public struct RaycastHit
{
	public Collider collider;
	public float distance;
}

/// <summary>
/// An orthographic camera looking along +z.
/// </summary>
public class Camera : Component
{
	public float orthographicSize = 5;

	/// <summary>
	/// The first camera of an active object in the scene.
	/// </summary>
	public static Camera main
	{
		get
		{
			foreach (GameObject o in GameObject.scene)
			{
				Camera camera = o.GetComponent<Camera>();
				if (o.active && camera != null)
					return camera;
			}
			return null;
		}
	}

	/// <summary>
	/// Screen point (origin bottom left, in pixels) to a ray from the camera's plane along +z.
	/// </summary>
	public Ray ScreenPointToRay(Vector3 position)
	{
		float halfWidth = orthographicSize * Screen.width / Screen.height;
		Vector3 p = transform.position;
		Ray ray = new Ray();
		ray.origin = new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth, p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		ray.direction = new Vector3(0, 0, 1);
		return ray;
	}
}

public static class Physics
{
	/// <summary>
	/// The nearest sphere collider of an active object that the ray meets (direction of unit
	/// length).
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new RaycastHit();
		foreach (GameObject o in GameObject.scene)
		{
			SphereCollider sphere = o.GetComponent<SphereCollider>();
			if (!o.active || sphere == null)
				continue;
			Vector3 d = ray.direction;
			Vector3 toCentre = o.transform.position - ray.origin;
			float along = toCentre.x * d.x + toCentre.y * d.y + toCentre.z * d.z;
			float apart = toCentre.x * toCentre.x + toCentre.y * toCentre.y + toCentre.z * toCentre.z - along * along;
			if (apart > sphere.radius * sphere.radius)
				continue;
			float half = (float)Math.Sqrt(sphere.radius * sphere.radius - apart);
			float distance = along - half >= 0 ? along - half : along + half;
			if (distance >= 0 && (hitInfo.collider == null || distance < hitInfo.distance))
			{
				hitInfo.collider = sphere;
				hitInfo.distance = distance;
			}
		}
		return hitInfo.collider != null;
	}
}
}
