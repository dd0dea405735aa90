// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs, and the frame's
// time, input, screen and GUI. Player is the host's side: it sets the screen and the next frame's
// input, steps frames and reads what GUI drew in the last one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static double now;
		internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		internal static readonly List<(MonoBehaviour owner, string name, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, string, IEnumerator, double)>();
		internal static Vector3? frameTap;
		internal static KeyCode? frameKey;

		/// <summary>What GUI drew in the last frame, a line an item.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>Empties the scene, starts time again and sets a 720 by 1280 portrait screen.</summary>
		public static void Reset()
		{
			Screen.width = 720;
			Screen.height = 1280;
			Screen.orientation = ScreenOrientation.Portrait;
			GameObject.all.Clear();
			doomed.Clear();
			routines.Clear();
			drawn.Clear();
			Time.frameCount = 0;
			now = 0;
			frameTap = null;
			frameKey = null;
			quit = false;
		}

		/// <summary>A touch released at this GUI point in the next frame.</summary>
		public static void Tap(float x, float y) { frameTap = new Vector3(x, y, 0); }

		/// <summary>A key released in the next frame.</summary>
		public static void Key(KeyCode released) { frameKey = released; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
				Frame();
		}

		/// <summary>One frame: Start where due, Update, coroutines, OnGUI, then the destroys that are due.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			now = Time.frameCount * (double)Time.deltaTime;
			MonoBehaviour[] scripts = GameObject.all.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour script in scripts)
				if (Runs(script) && !script.started) {
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (Runs(script))
					Call(script, "Update");
			foreach (var r in routines.ToArray())
				if (Due(r.due) && r.owner && r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
					Advance(r.owner, r.name, r.routine);
				}
			drawn.Clear();
			foreach (MonoBehaviour script in scripts)
				if (Runs(script))
					Call(script, "OnGUI");
			foreach (var d in doomed.ToArray())
				if (Due(d.due)) {
					doomed.Remove(d);
					d.obj.Kill();
				}
			frameTap = null;
			frameKey = null;
		}

		static bool Due(double due) => now >= due - 1e-6;

		static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

		/// <summary>Calls a script's message method, private or public, where it has one.</summary>
		internal static object Call(Component component, string method)
		{
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return info?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds resumes once the time is up, anything else next frame.</summary>
		internal static void Advance(MonoBehaviour owner, string name, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, name, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime / 2)));
		}
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float deltaTime => 1f / 60f;
	}

	public enum KeyCode { Escape, Menu }

	public static class Input
	{
		/// <summary>A tap counts as the primary button, 0.</summary>
		public static bool GetMouseButtonUp(int button) => button == 0 && Player.frameTap.HasValue;
		public static bool GetKeyUp(KeyCode key) => Player.frameKey == key;
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width;
		public static int height;
		public static ScreenOrientation orientation;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public static Color backgroundColor;

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Player.drawn.Add("texture " + image.name + " " + position);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			Player.drawn.Add("text \"" + text + "\" " + position + " size " + style.fontSize);
			return text;
		}

		/// <summary>True when this frame's tap falls in the button.</summary>
		public static bool Button(Rect position, Texture2D image)
		{
			Player.drawn.Add("button " + image.name + " " + position);
			return Player.frameTap.HasValue && position.Contains(Player.frameTap.Value);
		}
	}

	public static class Application
	{
		public static void Quit() { Player.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}
}
