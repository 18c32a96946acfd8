// Stand-in for UnityEngine's math types (vectors, quaternion, color, Mathf, Random, Rect): only the members the game's scripts call.
using System;
using System.Globalization;
using SN = System.Numerics;

namespace UnityEngine
{
    public struct Vector3 : IEquatable<Vector3>
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        // Approximate, as in Unity: the squared distance is below 1e-10.
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public bool Equals(Vector3 other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z); }
        public override bool Equals(object obj) { return obj is Vector3 v && Equals(v); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m < 1e-5f ? zero : this / m;
            }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = (float)Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
            if (d < 1e-15f) return 0f;
            float dot = Mathf.Clamp(Dot(from, to) / d, -1f, 1f);
            return (float)Math.Acos(dot) * Mathf.Rad2Deg;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static implicit operator SN.Vector3(Vector3 v) { return new SN.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(SN.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public Vector2 normalized
        {
            get
            {
                float m = magnitude;
                return m < 1e-5f ? new Vector2(0f, 0f) : this / m;
            }
        }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        static SN.Quaternion ToSN(Quaternion q) { return new SN.Quaternion(q.x, q.y, q.z, q.w); }
        static Quaternion FromSN(SN.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        // System.Numerics' operator * is the Hamilton product a*b (applies b, then a), as Unity's.
        // (Its Concatenate(a, b) is the reverse, b*a.) Checked numerically.
        public static Quaternion operator *(Quaternion a, Quaternion b) { return FromSN(ToSN(a) * ToSN(b)); }

        // Vector3.Transform computes q v q^-1.
        public static Vector3 operator *(Quaternion q, Vector3 v) { return SN.Vector3.Transform(v, ToSN(q)); }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            if (n.sqrMagnitude == 0f) return identity;
            return FromSN(SN.Quaternion.CreateFromAxisAngle(n, angle * Mathf.Deg2Rad));
        }

        // Rotation about Z first, then X, then Y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 zAxis = forward.normalized;
            if (zAxis.sqrMagnitude == 0f) return identity;
            Vector3 xAxis = Vector3.Cross(up, zAxis).normalized;
            if (xAxis.sqrMagnitude == 0f)
            {
                // up is parallel to forward (or zero): any axis perpendicular to forward will do.
                Vector3 other = Math.Abs(zAxis.x) < 0.9f ? new Vector3(1f, 0f, 0f) : Vector3.up;
                xAxis = Vector3.Cross(other, zAxis).normalized;
            }
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            return FromMatrix(xAxis.x, yAxis.x, zAxis.x,
                              xAxis.y, yAxis.y, zAxis.y,
                              xAxis.z, yAxis.z, zAxis.z);
        }

        // Quaternion of the rotation matrix m (column vectors: v' = m v), mRC = row R, column C.
        static Quaternion FromMatrix(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
        {
            float trace = m00 + m11 + m22;
            Quaternion q;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            else if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            else if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
                q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
            }
            return FromSN(SN.Quaternion.Normalize(ToSN(q)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            // System.Numerics' Slerp takes the shortest path (checked numerically).
            return FromSN(SN.Quaternion.Slerp(ToSN(a), ToSN(b), Mathf.Clamp01(t)));
        }

        public static Quaternion Inverse(Quaternion q) { return FromSN(SN.Quaternion.Inverse(ToSN(q))); }

        // Inverse of Euler (Z, then X, then Y), each angle in [0, 360). Matrix in double:
        // near gimbal lock y and z come from small entries, so rounding there matters.
        public Vector3 eulerAngles
        {
            get
            {
                double qx = x, qy = y, qz = z, qw = w;
                double len = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
                if (len == 0) return Vector3.zero;
                qx /= len; qy /= len; qz /= len; qw /= len;
                double m00 = 1 - 2 * (qy * qy + qz * qz);
                double m01 = 2 * (qx * qy - qw * qz);
                double m02 = 2 * (qx * qz + qw * qy);
                double m10 = 2 * (qx * qy + qw * qz);
                double m11 = 1 - 2 * (qx * qx + qz * qz);
                double m12 = 2 * (qy * qz - qw * qx);
                double m22 = 1 - 2 * (qx * qx + qy * qy);
                // sin x = -m12; cos x from the row (m10, m11), which is more exact than asin near +-1.
                double cx = Math.Sqrt(m10 * m10 + m11 * m11);
                double ex, ey, ez;
                if (cx > 1e-7)
                {
                    ex = Math.Atan2(-m12, cx);
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                else
                {
                    // Gimbal lock: only y - z (x = +90) or y + z (x = -90) is known; put it all in y.
                    ex = -m12 > 0 ? Math.PI / 2 : -Math.PI / 2;
                    ey = Math.Atan2(-m12 > 0 ? m01 : -m01, m00);
                    ez = 0;
                }
                const double r2d = 180.0 / Math.PI;
                return new Vector3(Wrap(ex * r2d), Wrap(ey * r2d), Wrap(ez * r2d));
            }
        }

        static float Wrap(double degrees)
        {
            float d = (float)(degrees % 360.0);
            if (d < 0f) d += 360f;
            return d >= 360f ? 0f : d + 0f; // + 0f turns -0 into 0
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Rad2Deg = 360f / (PI * 2f);
        public const float Deg2Rad = PI * 2f / 360f;

        // Math.Round rounds halves to even, as Unity does.
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random(0);

        // The host reseeds it for repeatable runs.
        public static void InitState(int seed) { rng = new System.Random(seed); }

        public static float value { get { return (float)rng.NextDouble(); } }

        public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }

        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;

        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
}
