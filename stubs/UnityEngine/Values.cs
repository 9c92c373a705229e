// Stand-in for the Unity engine: the value types, statics and services the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + Engine.Num(x) + ", " + Engine.Num(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Numbers print through Engine.Num here, rather than with the fixed count of decimal
		/// places that Unity uses.
		/// </summary>
		public override string ToString() { return "(" + Engine.Num(x) + ", " + Engine.Num(y) + ", " + Engine.Num(z) + ")"; }
	}

	/// <summary>Holds Euler angles only; rotations compose by adding them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public override string ToString() { return "RGBA(" + Engine.Num(r) + ", " + Engine.Num(g) + ", " + Engine.Num(b) + ", " + Engine.Num(a) + ")"; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }

	/// <summary>Set by the host: a key or the mouse button held for one frame.</summary>
	public static class Input
	{
		internal static KeyCode keyDown;
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		/// <summary>
		/// Only button 0 can report a press here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
		/// <summary>
		/// This defaults to false here, whereas Unity starts an AsyncOperation with scene
		/// activation allowed.
		/// </summary>
		public bool allowSceneActivation { get; set; }
		internal string scene;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The platform's achievement service: prints the report and answers true.</summary>
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Achievement " + achievementID + " reported: " + progress.ToString(CultureInfo.InvariantCulture));
			callback(true);
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class DisallowMultipleComponent : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
