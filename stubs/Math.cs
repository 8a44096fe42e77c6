// Stand-in for Unity's math types (Vector2, Vector3, Color, Mathf, Random): plain own code with only
// the members the game's scripts and the example use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 right => new Vector3(1, 0, 0);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		/// <summary>The unit vector; a zero vector stays zero.</summary>
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Abs(float f) => Math.Abs(f);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);

		/// <summary>Lerps from a toward b by t (0..1) along the shorter way round the circle.</summary>
		public static float LerpAngle(float a, float b, float t) {
			float delta = (b - a) % 360f;
			if (delta < 0) delta += 360f;
			if (delta > 180f) delta -= 360f;
			return a + delta * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		static System.Random rng = new System.Random();
		/// <summary>Restarts the sequence from a seed.</summary>
		public static int seed { set { rng = new System.Random(value); } }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24));
		/// <summary>An int from min included to max excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
