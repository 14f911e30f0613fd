// A plain stand-in of the Unity engine, the host of src/'s scripts, which cannot run here: only the
// members that src/ calls, plus what example/ needs to play the player. Nothing is rendered.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a null test; Unity's operator is also false for a destroyed object, which this stub
		/// has no way to mark.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
	}

	public class Rigidbody : Object
	{
		public bool freezeRotation;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		public Transform transform => this.gameObject.transform;
		public Rigidbody rigidbody => this.gameObject.rigidbody;
	}

	public class GameObject : Object
	{
		public string name;
		public Transform transform = new();
		public Rigidbody rigidbody;
		public bool active = true;
		public List<MonoBehaviour> components = new();

		public GameObject(string name) => this.name = name;

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			// Built with new and given no Awake call, unlike Unity, which runs Awake at once from
			// AddComponent; the host sends Awake itself.
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public void SetActiveRecursively(bool state)
		{
			// Sets this object alone; Unity's also sets all its children.
			this.active = state;
		}
	}

	public class Transform : Object
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
		public Vector3 eulerAngles => this.rotation.eulerAngles;

		public void LookAt(Transform target)
		{
			this.rotation = Quaternion.LookRotation(target.position - this.position);
		}

		public void Rotate(float x, float y, float z)
		{
			this.rotation = this.rotation * Quaternion.Euler(x, y, z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward = new Vector3(0f, 0f, 1f);

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	// Degrees, Unity's conventions: Euler turns about z, then x, then y; Euler(0, 90, 0) * forward is (1, 0, 0).
	public struct Quaternion
	{
		N.Quaternion q;

		public static Quaternion Euler(float x, float y, float z)
		{
			N.Quaternion Turn(float ax, float ay, float az, float angle) => N.Quaternion.CreateFromAxisAngle(new N.Vector3(ax, ay, az), angle * Mathf.Deg2Rad);
			return new Quaternion { q = Turn(0f, 1f, 0f, y) * Turn(1f, 0f, 0f, x) * Turn(0f, 0f, 1f, z) };
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			float length = MathF.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			return Euler(-MathF.Asin(forward.y / length) / Mathf.Deg2Rad, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0f);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)) };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		// Read back from where the rotation takes forward, right and up; each angle in 0..360.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				float Degrees(float radians) => (radians / Mathf.Deg2Rad % 360f + 360f) % 360f;
				return new Vector3(Degrees(MathF.Asin(-f.y)), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2((this * new Vector3(1f, 0f, 0f)).y, (this * new Vector3(0f, 1f, 0f)).y)));
			}
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum KeyCode
	{
		Space, LeftArrow, RightArrow, Escape
	}

	// The host names the keys held in each frame; pressed and released follow from the frame before.
	public static class Input
	{
		static HashSet<KeyCode> held = new(), before = new();

		public static void SetHeld(params KeyCode[] keys)
		{
			before = held;
			held = new HashSet<KeyCode>(keys);
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);
	}

	// Records each call, its rect in screen pixels, for the host to print; a Button is true when the
	// host's click of this frame falls inside it.
	public static class GUI
	{
		public static List<(string what, Rect rect, string text)> calls = new();
		public static (float x, float y)? click;
		static Rect group;

		static Rect Record(string what, Rect rect, string text)
		{
			rect = new Rect(rect.x + group.x, rect.y + group.y, rect.width, rect.height);
			calls.Add((what, rect, text));
			return rect;
		}

		public static void DrawTexture(Rect rect, Texture image) => Record("DrawTexture", rect, "");
		public static void BeginGroup(Rect rect, GUIStyle style) => group = Record("Group", rect, "");
		/// <summary>
		/// One group at a time: Unity nests groups, but here a nested BeginGroup replaces the
		/// offset and EndGroup resets it to zero.
		/// </summary>
		public static void EndGroup() => group = new Rect();
		public static void Box(Rect rect, string text, GUIStyle style) => Record("Box", rect, text);

		public static bool Button(Rect rect, string text)
		{
			rect = Record("Button", rect, text);
			return click is (float x, float y) && x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Only records the index; Unity loads the scene, while here the host sees the change after
		/// the frame and builds it.
		/// </summary>
		public static void LoadLevel(int index) => loadedLevel = index;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
