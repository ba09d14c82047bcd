// Stand-in for Unity's engine: the frame loop that Unity runs for the game's scripts, kept small.
// The start registers a builder for each scene index; a frame runs Start, the due invokes,
// Update and one OnGUI pass, then loads the level that Application.LoadLevel asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Invoke
		{
			public MonoBehaviour target;
			public string method;
			public int next, every;
		}

		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		// What the last OnGUI pass drew, and every line printed.
		public static List<string> drawn = new List<string>(), log = new List<string>();
		public static int frame, loaded;
		public static int? levelToLoad;
		public static bool quit;
		// This frame's key press and click (x, y in pixels from the top left).
		public static KeyCode? key;
		public static float[] click;

		public static void Print(string line)
		{
			if (log.Count > 0 && log[log.Count - 1] == line)
				return;
			log.Add(line);
			Console.WriteLine(line);
		}

		public static int Frames(float seconds) { return (int)Math.Round(seconds / Time.deltaTime); }

		// A prefab is kept out of the scene: only copies of it play.
		public static GameObject Prefab(GameObject original)
		{
			scene.Remove(original);
			return original;
		}

		public static void Load(int index)
		{
			scene.Clear();
			invokes.Clear();
			levelToLoad = null;
			loaded = index;
			scenes[index]();
			Wake(scene);
		}

		public static void Run(float seconds)
		{
			for (int n = Frames(seconds); n > 0 && !quit; n--)
				Frame();
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours(scene))
				if (b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Invoke i in invokes.ToList())
				if (i.next <= frame && i.target.gameObject.active && invokes.Contains(i))
				{
					i.next += i.every;
					Call(i.target, i.method);
				}
			Each("Update");
			drawn.Clear();
			Each("OnGUI");
			key = null;
			click = null;
			frame++;
			if (levelToLoad != null)
				Load(levelToLoad.Value);
		}

		internal static List<GameObject> Active() { return scene.Where(o => o.active).ToList(); }

		internal static void Wake(IEnumerable<GameObject> objects)
		{
			foreach (MonoBehaviour b in Behaviours(objects))
				if (b.enabled)
					Call(b, "Awake");
		}

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects)
		{
			return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours(scene))
				if (b.enabled && b.started)
					Call(b, method);
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && b.gameObject.active)
				m.Invoke(b, null);
		}
	}
}
