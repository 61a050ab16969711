// Stands in for Unity's engine: vectors, rotations, colours and math.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 left => new Vector3(-1f, 0f, 0f);
		/// <summary>
		/// Internal here, while Unity's magnitude is public.
		/// </summary>
		internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion {
		internal Numerics.Quaternion q;

		Quaternion(Numerics.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.PI / 180f, x * Mathf.PI / 180f, z * Mathf.PI / 180f));

		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(new Numerics.Vector3(axis.x, axis.y, axis.z)), angle * Mathf.PI / 180f));

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion(lhs.q * rhs.q);

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		public override string ToString() => FormattableString.Invariant($"({q.X:F3}, {q.Y:F3}, {q.Z:F3}, {q.W:F3})");
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
	}

	public static class Mathf {
		public const float PI = MathF.PI;

		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Pow(float f, float p) => MathF.Pow(f, p);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float LerpAngle(float a, float b, float t) {
			float delta = ((b - a) % 360f + 540f) % 360f - 180f;
			return a + delta * Clamp(t, 0f, 1f);
		}
	}
}
