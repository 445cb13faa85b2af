// Stand-in for the rest of the Unity engine that the scripts touch: input (its state set by the
// host, as no device is rebuilt), the camera, the animator (kept, drawing nothing), the GUI cover,
// render settings, the screen and level loading. Not Unity's code; written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();

		public static Vector3 mousePosition { get; set; }

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
		public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
		public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);

		// The host's side: an axis holds its value; a press or release lasts the next frame.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void PressButton(string buttonName) => buttonsDown.Add(buttonName);
		public static void PressMouse(int button) => mouseDown.Add(button);
		public static void ReleaseMouse(int button) => mouseUp.Add(button);

		internal static void EndFrame()
		{
			buttonsDown.Clear();
			mouseDown.Clear();
			mouseUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			mousePosition = default;
		}
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;

		// The camera on the object tagged "MainCamera".
		public static Camera main => Host.Components<Camera>().Find(c => c.tag == "MainCamera");

		// An orthographic view of the screen centred on the camera; the depth is added to its z.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		// The host's side: the triggers set, in order.
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) => triggers.Add(name);
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
	}

	public sealed class GUITexture : Behaviour
	{
		public Color color { get; set; }
		public Rect pixelInset { get; set; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public static class Application
	{
		public static string loadedLevelName => SceneManagement.SceneManager.activeScene;

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Debug
	{
		// Draws nothing: there is no renderer.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;

		public RangeAttribute(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Loading a level records its name; the levels themselves are scenes, not written here.
	public static class SceneManager
	{
		internal static string activeScene;

		public static void LoadScene(string sceneName) => activeScene = sceneName;
	}
}
