// A stand-in for the Unity engine, which is not to be had here: its vectors, rotations, colours, time and screen.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	// keeps the Euler angles and turns a vector by them
	public struct Quaternion {
		Vector3 angles;

		public static Quaternion Euler (Vector3 euler) => new Quaternion { angles = euler };

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Turn(ref v.x, ref v.y, q.angles.z);
			Turn(ref v.y, ref v.z, q.angles.x);
			Turn(ref v.z, ref v.x, q.angles.y);
			return v;
		}

		// turns the pair (a, b) by degrees, a toward b
		static void Turn (ref float a, ref float b, float degrees) {
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r), t = a;
			a = (float)(a * c - b * s);
			b = (float)(t * s + b * c);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color clear => new Color();
		public static Color black => new Color { a = 1 };

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Color { r = a.r + (b.r - a.r) * t, g = a.g + (b.g - a.g) * t, b = a.b + (b.b - a.b) * t, a = a.a + (b.a - a.a) * t };
		}

		/// <summary>
		/// Each channel is compared exactly here, while Unity's Color equality counts colours
		/// within a tiny difference as equal.
		/// </summary>
		public static bool operator == (Color a, Color b) => a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
		public static bool operator != (Color a, Color b) => !(a == b);
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs(f);
		public static float Sin (float f) => (float)Math.Sin(f);
	}

	public static class Time {
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The result never reaches max here, while Unity's float Range can return max itself.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range (int min, int max) => random.Next(min, max);
	}

	// the stand-in window's size, which the host may set
	public static class Screen {
		public static int width = 606, height = 454;
	}
}
