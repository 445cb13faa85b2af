// Stand-in for the Unity engine's value types: vectors, colours, rectangles, rotation and Mathf,
// only the members that the scripts call. `==` on vectors and colours is approximate, within
// 1e-5, as in Unity. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		internal float magnitude => (float)Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override bool Equals(object o) => o is Vector2 v && this == v;
		// Equality is approximate, so equal values can only share one hash.
		public override int GetHashCode() => 0;
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 gap = target - current;
			float distance = gap.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + gap * (maxDistanceDelta / distance);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		/// <summary>
		/// Every Vector3 hashes to 0 here, unlike Unity, which hashes its components.
		/// </summary>
		public override int GetHashCode() => 0;
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);
		public static Color red => new Color(1, 0, 0, 1);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static bool operator ==(Color p, Color q) =>
			Math.Sqrt((p.r - q.r) * (p.r - q.r) + (p.g - q.g) * (p.g - q.g) + (p.b - q.b) * (p.b - q.b) + (p.a - q.a) * (p.a - q.a)) < 1e-5;
		public static bool operator !=(Color p, Color q) => !(p == q);
		public override bool Equals(object o) => o is Color c && this == c;
		/// <summary>
		/// Every Color hashes to 0 here, unlike Unity, which hashes its components.
		/// </summary>
		public override int GetHashCode() => 0;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// An empty value with no components, unlike Unity, whose identity is the rotation (0, 0,
		/// 0, 1).
		/// </summary>
		public static Quaternion identity => default;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f) => Math.Abs(f);

		internal static float Clamp01(float f) => Math.Clamp(f, 0, 1);
	}
}
