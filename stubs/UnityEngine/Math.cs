// Stand-in for the Unity engine's math types, which cannot run here: vectors, rotations (degrees,
// left-handed, Euler angles applied Z, then X, then Y), Mathf and Random as Unity documents them.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 right => new Vector2 (1, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y);

		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public void Set (float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;

		static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		internal static Vector3 Rotate (Quaternion q, Vector3 v)
		{
			var axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Cross (axis, v);
			return v + q.w * t + Cross (axis, t);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);

		// A critically damped spring towards target that does not overshoot it.
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float deltaTime = Time.deltaTime;
			float omega = 2f / Math.Max (0.0001f, smoothTime);
			float k = omega * deltaTime;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			Vector3 output = target + (change + temp) * decay;
			if (Dot (target - current, output - target) > 0) {
				output = target;
				currentVelocity = zero;
			}
			return output;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad / 2, scale = MathF.Sin (half) / axis.magnitude;
			return new Quaternion (axis.x * scale, axis.y * scale, axis.z * scale, MathF.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, Vector3.forward);

		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		/// <summary>
		/// A zero forward vector divides 0 by 0 here and gives NaN angles, whereas Unity returns
		/// the identity rotation and logs a message.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) =>
			Euler (-MathF.Asin (forward.y / forward.magnitude) * Mathf.Rad2Deg, MathF.Atan2 (forward.x, forward.z) * Mathf.Rad2Deg, 0);

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot);
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			var q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float length = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		// Each angle in 0..360, read back from where the rotation takes the axes.
		public Vector3 eulerAngles {
			get {
				Vector3 forward = this * Vector3.forward, up = this * Vector3.up, right = this * new Vector3 (1, 0, 0);
				float pitch = MathF.Asin (Mathf.Clamp (-forward.y, -1, 1)), yaw, roll = 0;
				if (MathF.Abs (forward.y) < 0.99999f) {
					yaw = MathF.Atan2 (forward.x, forward.z);
					roll = MathF.Atan2 (right.y, up.y);
				} else
					yaw = MathF.Atan2 (-right.z, right.x);
				return new Vector3 (Degrees (pitch), Degrees (yaw), Degrees (roll));
			}
		}

		static float Degrees (float radians) => ((radians * Mathf.Rad2Deg) % 360 + 360) % 360;

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) => Vector3.Rotate (q, v);
	}

	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Abs (float f) => MathF.Abs (f);

		public static float Sign (float f) => f >= 0 ? 1 : -1;

		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);

		/// <summary>
		/// Math.Clamp throws ArgumentException when min exceeds max; Unity's Mathf.Clamp never
		/// throws.
		/// </summary>
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);

		// Lerps the shorter way round the circle.
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp (a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);

		/// <summary>
		/// NextDouble is below 1, so max is never returned, whereas Unity documents the float Range
		/// as including max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);

		public static Vector3 insideUnitSphere {
			get {
				Vector3 point;
				do
					point = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				while (point.magnitude > 1);
				return point;
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
