// Stand-in for the game engine (UnityEngine): its value types, maths and random numbers, with the
// members that the scripts call. They behave as the engine's do; rotations keep Euler angles.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
		public static Vector3 operator -(Vector3 _a, Vector3 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
		public static Vector3 operator *(Vector3 _a, float _d) => new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
		public static implicit operator Vector3(Vector2 _v) => new Vector3(_v.x, _v.y, 0);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	/// <summary>
	/// A rotation kept as Euler angles, each in 0 to 360.
	/// </summary>
	public struct Quaternion
	{
		private Vector3 angles;

		public static Quaternion Euler(float _x, float _y, float _z) => new Quaternion { angles = new Vector3(wrap(_x), wrap(_y), wrap(_z)) };
		public static Quaternion Euler(Vector3 _euler) => Euler(_euler.x, _euler.y, _euler.z);
		public Vector3 eulerAngles => angles;

		private static float wrap(float _angle)
		{
			_angle %= 360;
			return _angle < 0 ? _angle + 360 : _angle + 0f;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float _r, float _g, float _b, float _a = 1)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}
	}

	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 _origin)
		{
			origin = _origin;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27, P = 112, T = 116 }

	public static class Mathf
	{
		public static float Abs(float _f) => Math.Abs(_f);
		public static float Ceil(float _f) => (float)Math.Ceiling(_f);
		private static float clamp01(float _t) => _t < 0 ? 0 : _t > 1 ? 1 : _t;
		public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * clamp01(_t);

		public static float SmoothStep(float _from, float _to, float _t)
		{
			_t = clamp01(_t);
			_t = -2f * _t * _t * _t + 3f * _t * _t;
			return _to * _t + _from * (1f - _t);
		}
	}

	public static class Random
	{
		private static readonly System.Random numbers = new System.Random();

		/// <summary>A whole number from _min up to, not including, _max.</summary>
		public static int Range(int _min, int _max) => numbers.Next(_min, _max);

		/// <summary>A number from _min to _max, both included.</summary>
		public static float Range(float _min, float _max) => _min + (float)numbers.NextDouble() * (_max - _min);
	}
}
