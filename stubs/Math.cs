// Stand-in for the Unity engine (not Unity): vectors, rotations and the small maths the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z);
		}

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		// Angles in degrees, 0 to 360, read back in the same z, x, y order.
		internal Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float ax = (float)Math.Asin(Math.Clamp(-m12, -1f, 1f)), ay = (float)Math.Atan2(m02, m22), az = (float)Math.Atan2(m10, m11);
				return new Vector3(Mathf.Repeat(ax * Mathf.Rad2Deg, 360), Mathf.Repeat(ay * Mathf.Rad2Deg, 360), Mathf.Repeat(az * Mathf.Rad2Deg, 360));
			}
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		/// <summary>
		/// Unlike Unity's Repeat, which clamps the result to between 0 and length, this returns the
		/// raw remainder.
		/// </summary>
		internal static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180) delta -= 360;
			return a + delta * Math.Clamp(t, 0f, 1f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}
}
