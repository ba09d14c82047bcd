// Stand-in for Unity's engine (UnityEngine): Unity is the host program and is not rebuilt here.
// It holds only the members the game's scripts call, with named blank placeholders for art, and
// the small frame loop of Engine.cs that plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a GameObject, or the GameObject of a component, into the current scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			// The rotation argument is ignored in this stub and the copy keeps identity angles;
			// Unity applies the given rotation.
			copy.transform.position = position;
			Engine.Wake(new[] { copy });
			return part != null ? copy.components[source.components.IndexOf(part)] : copy;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Active().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Engine.Print(message.ToString()); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Engine.frame + Engine.Frames(time), every = Engine.Frames(repeatRate) });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Any(i => i.target == this && i.method == methodName);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(o => o.name == name); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(o => o.tag == tag).ToArray(); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		// Turns about one axis at a time, as the scripts do, add to the angle about that axis.
		public Vector3 eulerAngles;

		/// <summary>
		/// relativeTo is ignored in this stub, so Space.Self and Space.World turn alike; in Unity
		/// they differ once the object is rotated.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo) { Rotate(eulers.x, eulers.y, eulers.z); }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3(Turn(eulerAngles.x + xAngle), Turn(eulerAngles.y + yAngle), Turn(eulerAngles.z + zAngle));
		}

		static float Turn(float angle) { return (angle % 360f + 360f) % 360f; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 in this stub; Unity gives the measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public enum KeyCode { Escape, A, N }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 in this stub; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public class GUIStyle { public string name; }
	public class GUISkin : Object { public GUIStyle[] customStyles; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	// Draws nothing: each call is written to Engine.drawn; a button takes this frame's click.
	public static class GUI
	{
		static float left, top;

		public static void DrawTexture(Rect position, Texture image) { Draw("texture", image.name, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, position); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("box", text, position); }
		public static void BeginGroup(Rect position) { left = position.x; top = position.y; }
		public static void EndGroup() { left = top = 0f; }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw("button", style.name, position);
			float[] c = Engine.click;
			if (c == null || c[0] < r.x || c[1] < r.y || c[0] > r.x + r.width || c[1] > r.y + r.height)
				return false;
			Engine.click = null;
			return true;
		}

		static Rect Draw(string kind, string what, Rect position)
		{
			Rect r = new Rect(position.x + left, position.y + top, position.width, position.height);
			Engine.drawn.Add(kind + " " + what + " at " + r);
			return r;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub; Unity returns the platform the game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(int index)
		{
			Engine.Print("LoadLevel " + index);
			Engine.levelToLoad = index;
		}

		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }

		public static void Quit()
		{
			Engine.Print("Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { int value; return ints.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Does nothing in this stub, and values last only while the process runs; Unity writes
		/// them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play() { plays++; }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Engine.Print("Handheld: the loading spinner shows"); }
	}
}
