// Stand-in for the Unity engine: time, screen, input, application, PlayerPrefs and the debug log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 1f / 3f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId; this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
		}
		public int fingerId { get; private set; }
		public Vector2 position { get; private set; }
		public Vector2 deltaPosition { get; private set; }
		public TouchPhase phase { get; private set; }
		/// <summary>
		/// Always 1 in this stub. Unity counts quick successive taps.
		/// </summary>
		public int tapCount { get { return 1; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; private set; }
		static Vector3 mLastFramePosition;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		internal static void Reset()
		{
			mousePosition = mLastFramePosition = Vector3.zero; touches = new Touch[0]; keysDown.Clear();
			for (int i = 0; i < 3; i++) held[i] = down[i] = up[i] = false;
		}
		internal static void Move(Vector3 p) { mousePosition = p; }
		internal static void Button(int i, bool pressed)
		{
			if (pressed && !held[i]) down[i] = true;
			if (!pressed && held[i]) up[i] = true;
			held[i] = pressed;
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			keysDown.Clear();
			mLastFramePosition = mousePosition;
		}

		public static bool GetMouseButton(int i) { return held[i]; }
		public static bool GetMouseButtonDown(int i) { return down[i]; }
		public static bool GetMouseButtonUp(int i) { return up[i]; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		/// <summary>"Mouse X"/"Mouse Y": the mouse's movement since the last frame, in pixels times the
		/// Input Manager's default sensitivity of 0.1. No keys or sticks move the other axes.</summary>
		public static float GetAxis(string name)
		{
			if (name == "Mouse X") return (mousePosition.x - mLastFramePosition.x) * 0.1f;
			if (name == "Mouse Y") return (mousePosition.y - mLastFramePosition.y) * 0.1f;
			return 0f;
		}
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
		/// <summary>Takes effect at the end of the frame, as in the player.</summary>
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends. Unity saves them between
		/// runs.
		/// </summary>
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		/// <summary>A missing key reads 0.</summary>
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing here. Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
