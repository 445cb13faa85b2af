// Stand-in for the Unity engine's player loop: the host (the example, a test) builds a scene in
// code and calls Frame. Each frame: Awake and Start for new scripts, Update, coroutines, Invoke,
// then the 2D bodies move and the trigger and collision messages go out. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		internal static int frame;

		// Game time, in whole frames of Time.deltaTime.
		internal static double now => frame * (double)Time.deltaTime;

		// Whether game time has come to that time; the small margin absorbs rounding.
		internal static bool Reached(double time) => now + 1e-4 >= time;

		// An empty scene at time 0, with the input released.
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			invocations.Clear();
			Physics2D.contacts.Clear();
			frame = 0;
			Input.Reset();
			RenderSettings.ambientLight = default;
			SceneManagement.SceneManager.activeScene = null;
		}

		// An object kept out of the running scene, such as a prefab to Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			scene.Remove(g);
			return g;
		}

		public static void Frame()
		{
			frame++;
			List<MonoBehaviour> scripts = Components<MonoBehaviour>();

			foreach (MonoBehaviour m in scripts)
				if (!m.awoken)
				{
					m.awoken = true;
					m.Send("Awake");
				}
			foreach (MonoBehaviour m in scripts)
				if (m.enabled && !m.started)
				{
					m.started = true;
					m.Send("Start");
				}
			foreach (MonoBehaviour m in scripts)
				if (m && m.enabled && m.gameObject.activeSelf)
					m.Send("Update");

			foreach (Coroutine c in routines.ToArray())
				if (c.owner && c.Ready)
					c.Step();
			routines.RemoveAll(c => c.done || !c.owner);

			foreach (Invocation i in invocations.ToArray())
				if (!i.owner)
					invocations.Remove(i);
				else if (Reached(i.due))
				{
					if (i.rate > 0)
						i.due += i.rate;
					else
						invocations.Remove(i);
					i.owner.Send(i.method);
				}

			Physics2D.Step();

			foreach (Object o in doomed)
			{
				o.destroyed = true;
				scene.Remove(o as GameObject);
			}
			doomed.Clear();
			Input.EndFrame();
		}

		// The T components of the scene's active objects, in scene order.
		internal static List<T> Components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in scene)
				if (g.activeSelf)
					foreach (Component c in g.components)
						if (c is T found)
							list.Add(found);
			return list;
		}

		// Runs frames until done holds or the seconds have passed; tells whether done holds.
		public static bool RunUntil(Func<bool> done, float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !done(); n--)
				Frame();
			return done();
		}

		public static void Run(float seconds) => RunUntil(() => false, seconds);

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			c.Step();
			if (!c.done)
				routines.Add(c);
			return c;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) =>
			invocations.Add(new Invocation { owner = owner, method = method, due = now + time, rate = rate });

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// A running routine: after null it goes on the next frame, after WaitForSeconds once that much
	// game time has passed, after another Coroutine once that one has ended.
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready => frame < Host.frame && (wait is Coroutine c ? c.done : Host.Reached(until));

		internal void Step()
		{
			frame = Host.frame;
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			until = wait is WaitForSeconds w ? Host.now + w.seconds : 0;
		}
	}
}
