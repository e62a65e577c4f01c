// A plain stand-in for the Unity engine's value types: vectors, rects, colours, a 2D matrix and
// the few Mathf helpers that the library calls.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
		}

		public static Vector2 one
		{
			get { return new Vector2(1f, 1f); }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}

		/// <summary>
		/// In this stub the comparison is exact, unlike Unity, where Vector2 equality allows a tiny
		/// tolerance.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Vector2 && this == (Vector2)other;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##} x {3:0.##})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f, 1f); }
		}
	}

	/// <summary>
	/// A 2D affine transform: x' = m00 x + m01 y + m03, y' = m10 x + m11 y + m13.
	/// </summary>
	public struct Matrix4x4
	{
		/// <summary>
		/// Only the six elements of a 2D affine transform are kept, unlike Unity's full 4x4 matrix.
		/// In both, m03 and m13 are the x and y translation.
		/// </summary>
		internal float m00, m01, m03, m10, m11, m13;

		public static Matrix4x4 identity
		{
			get { return new Matrix4x4 { m00 = 1f, m11 = 1f }; }
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			return new Matrix4x4 {
				m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
				m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
		}

		/// <summary>
		/// The linear part (a b / c d) applied about the pivot: T(pivot) * L * T(-pivot).
		/// </summary>
		internal static Matrix4x4 AroundPivot(float a, float b, float c, float d, Vector2 pivot)
		{
			return new Matrix4x4 { m00 = a, m01 = b, m10 = c, m11 = d,
				m03 = pivot.x - a * pivot.x - b * pivot.y, m13 = pivot.y - c * pivot.x - d * pivot.y };
		}

		internal Vector2 MultiplyPoint(Vector2 p)
		{
			return new Vector2(m00 * p.x + m01 * p.y + m03, m10 * p.x + m11 * p.y + m13);
		}

		internal Matrix4x4 inverse
		{
			get
			{
				float det = m00 * m11 - m01 * m10;
				Matrix4x4 linear = new Matrix4x4 { m00 = m11 / det, m01 = -m01 / det, m10 = -m10 / det, m11 = m00 / det };
				Vector2 t = linear.MultiplyPoint(new Vector2(m03, m13));
				linear.m03 = -t.x;
				linear.m13 = -t.y;
				return linear;
			}
		}
	}

	public static class Mathf
	{
		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}
}
