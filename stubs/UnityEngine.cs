// Stand-in for the Unity engine, which does not run here: only the members that the scripts, the example and the tests use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position, eulerAngles;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void SetParent(Transform parent) => parent.children.Add(this);
		/// <summary>
		/// This sums the angles without wrapping them into 0–360, as Unity's eulerAngles does.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
	}

	public class GameObject
	{
		static readonly List<GameObject> made = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			made.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name) => made.FindLast(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude;
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
	}

	public static class Time
	{
		/// <summary>
		/// Unity sets deltaTime itself each frame and makes it read-only; here it is a plain field
		/// that callers set.
		/// </summary>
		public static float deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>
		/// This prints the text instead of drawing it, and the position and style are ignored.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine(text);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
