// Stand-in for Unity 4's UnityEngine (headless): maths with Unity's conventions (left-handed, degrees, Euler Z, X, Y).
using System;
using System.Globalization;
namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static readonly Vector3 zero = new(0, 0, 0), one = new(1, 1, 1), up = new(0, 1, 0), down = new(0, -1, 0),
		forward = new(0, 0, 1), back = new(0, 0, -1), right = new(1, 0, 0), left = new(-1, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => Dot(a - b, a - b) < 1e-10f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public float magnitude => MathF.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public void Normalize() => this = normalized;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(Dot(a.normalized, b.normalized), -1, 1)) * Mathf.Rad2Deg;
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

/// <summary>
/// No ToString override here, so a Quaternion prints as its type name, while Unity's prints its
/// four components.
/// </summary>
public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static readonly Quaternion identity = new(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		var t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
	public Vector3 eulerAngles {
		get {
			float s = 2 * (w * x - y * z), X, Y, Z = 0;
			if (MathF.Abs(s) < .99999f) {
				X = MathF.Asin(s);
				Y = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				Z = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			} else {
				X = MathF.CopySign(MathF.PI / 2, s);
				Y = MathF.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
			}
			return new(D(X), D(Y), D(Z));
		}
		set => this = Euler(value);
	}
	static float D(float r) => (r * Mathf.Rad2Deg % 360 + 360) % 360;
	static Quaternion N(Quaternion q) {
		float m = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new(q.x / m, q.y / m, q.z / m, q.w / m);
	}
	public static Quaternion AngleAxis(float a, Vector3 v) {
		v = v.normalized * MathF.Sin(a * Mathf.Deg2Rad / 2);
		return new(v.x, v.y, v.z, MathF.Cos(a * Mathf.Deg2Rad / 2));
	}
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
	public static Quaternion LookRotation(Vector3 f) => LookRotation(f, Vector3.up);
	// yaw and pitch to face f, then roll about f so that up leans towards u
	public static Quaternion LookRotation(Vector3 f, Vector3 u) {
		f = f.normalized;
		var q = Euler(MathF.Asin(Math.Clamp(-f.y, -1, 1)) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		var a = q * Vector3.up;
		u -= f * Vector3.Dot(u, f);
		return AngleAxis(MathF.Atan2(Vector3.Dot(Vector3.Cross(a, u), f), Vector3.Dot(a, u)) * Mathf.Rad2Deg, f) * q;
	}
	public static Quaternion FromToRotation(Vector3 a, Vector3 b) {
		a = a.normalized; b = b.normalized;
		var c = Vector3.Cross(a, b);
		float d = Vector3.Dot(a, b);
		if (d < -.99999f) return AngleAxis(180, Vector3.Cross(MathF.Abs(a.x) < .9f ? Vector3.right : Vector3.up, a));
		return N(new(c.x, c.y, c.z, 1 + d));
	}
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t, r = 1 - t;
		return N(new(a.x * r + b.x * s, a.y * r + b.y * s, a.z * r + b.z * s, a.w * r + b.w * s));
	}
}

public static class Mathf {
	public const float PI = MathF.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
	public static float Clamp01(float v) => Math.Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float Max(float a, float b) => a > b ? a : b;
	public static int Max(int a, int b) => a > b ? a : b;
	public static float Min(float a, float b) => a < b ? a : b;
	public static int Min(int a, int b) => a < b ? a : b;
	public static float Sin(float f) => MathF.Sin(f);
	public static float Cos(float f) => MathF.Cos(f);
	public static float Abs(float f) => MathF.Abs(f);
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static readonly Color white = new(1, 1, 1), clear = new(0, 0, 0, 0);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
}

// one fixed seed, re-seeded by Engine.Reset, so runs repeat
public static class Random {
	static System.Random r = new(1);
	internal static void Seed() => r = new(1);
	public static int Range(int a, int b) => r.Next(a, b);
	public static float Range(float a, float b) => a + value * (b - a);
	public static float value => (float)r.NextDouble();
	public static Vector3 onUnitSphere {
		get {
			float z = Range(-1f, 1f), t = Range(0, 2 * Mathf.PI), s = MathF.Sqrt(1 - z * z);
			return new(s * MathF.Cos(t), s * MathF.Sin(t), z);
		}
	}
}
