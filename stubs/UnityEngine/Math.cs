// Stand-in for Unity's math value types (Vector2, Vector3, Quaternion, Matrix4x4, Rect, Color) and
// its Mathf and Random helpers: the members the game calls, with Unity's meaning.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation by Euler angles in degrees, applied z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double rx = x * Math.PI / 360, ry = y * Math.PI / 360, rz = z * Math.PI / 360;
			double cx = Math.Cos(rx), sx = Math.Sin(rx), cy = Math.Cos(ry), sy = Math.Sin(ry), cz = Math.Cos(rz), sz = Math.Sin(rz);
			return new Quaternion(
				(float)(sx * cy * cz + cx * sy * sz),
				(float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz),
				(float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// A default Matrix4x4 here has a null array and so acts as the identity, unlike Unity,
		/// where new Matrix4x4() is all zeros and only Matrix4x4.identity is the identity.
		/// </summary>
		private float[] m; // row-major, null means identity

		private float this[int row, int col]
		{
			get { return m == null ? (row == col ? 1 : 0) : m[row * 4 + col]; }
		}

		public static Matrix4x4 identity { get { return new Matrix4x4(); } }

		/// <summary>Translation, rotation and scale: a point is scaled, then rotated, then moved.</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z, xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z, wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			return new Matrix4x4 { m = new float[] {
				(1 - 2 * (yy + zz)) * s.x, 2 * (xy - wz) * s.y, 2 * (xz + wy) * s.z, pos.x,
				2 * (xy + wz) * s.x, (1 - 2 * (xx + zz)) * s.y, 2 * (yz - wx) * s.z, pos.y,
				2 * (xz - wy) * s.x, 2 * (yz + wx) * s.y, (1 - 2 * (xx + yy)) * s.z, pos.z,
				0, 0, 0, 1 } };
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a[i, k] * b[k, j];
			return new Matrix4x4 { m = r };
		}

		internal Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
				this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
				this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		/// <summary>Goes from 0 up to length and back down as t grows.</summary>
		public static float PingPong(float t, float length)
		{
			float r = t % (length * 2);
			if (r < 0) r += length * 2;
			return length - Math.Abs(r - length);
		}
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();
		/// <summary>An int from min up to max, max left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		/// <summary>
		/// Here max itself is never returned, since NextDouble stays below 1, while Unity's float
		/// Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}
}
