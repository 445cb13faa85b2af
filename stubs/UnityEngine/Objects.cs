// Stand-in for the Unity engine, which can't run here: objects, components and the scene, only the
// members that the scripts call. Written from its callers; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		internal virtual bool Alive => !destroyed;

		// As in Unity: a missing or destroyed object tests false and equals null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.Alive;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		// The object goes at the end of the frame.
		public static void Destroy(Object o) => Host.doomed.Add(o);

		// A running copy of the object (a prefab too) with its components and their field values.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component n = copy.Add(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
			}
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Component => Host.Components<T>().Find(c => c);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		// A new object joins the running scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// A subclass counts.
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		internal override bool Alive => !destroyed && gameObject.Alive;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		readonly List<Transform> _children = new List<Transform>();
		public Vector3 position { get; set; }
		public Vector3 eulerAngles { get; set; }
		public int childCount => _children.Count;

		public Transform GetChild(int index) => _children[index];

		// A child keeps its own position here: it doesn't move with its parent.
		public void SetParent(Transform parent) => parent._children.Add(this);

		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Invoke(this, methodName, time, repeatRate);

		// A message or an invoked method: the script's own method of that name, private or not.
		internal void Send(string message, object argument = null)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
		}
	}
}
