// Stand-in for the Unity engine: vector, rotation, colour and rectangle value types with real math.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public const float Infinity = float.PositiveInfinity;

        public static float Abs(float a_f) { return Math.Abs(a_f); }
        public static float Atan2(float a_y, float a_x) { return (float)Math.Atan2(a_y, a_x); }
        public static float Sqrt(float a_f) { return (float)Math.Sqrt(a_f); }
        public static float Max(float a_a, float a_b) { return a_a > a_b ? a_a : a_b; }
        public static float Min(float a_a, float a_b) { return a_a < a_b ? a_a : a_b; }
        public static int Clamp(int a_value, int a_min, int a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static float Clamp(float a_value, float a_min, float a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static float Clamp01(float a_value) { return Clamp(a_value, 0f, 1f); }
        public static float Lerp(float a_a, float a_b, float a_t) { return a_a + (a_b - a_a) * Clamp01(a_t); }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }
        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }

        public static Vector2 operator +(Vector2 a_a, Vector2 a_b) { return new Vector2(a_a.x + a_b.x, a_a.y + a_b.y); }
        public static Vector2 operator -(Vector2 a_a, Vector2 a_b) { return new Vector2(a_a.x - a_b.x, a_a.y - a_b.y); }
        public static Vector2 operator *(Vector2 a_a, float a_d) { return new Vector2(a_a.x * a_d, a_a.y * a_d); }
        public static Vector2 operator /(Vector2 a_a, float a_d) { return new Vector2(a_a.x / a_d, a_a.y / a_d); }
        public static bool operator ==(Vector2 a_a, Vector2 a_b) { return (a_a - a_b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector2 a_a, Vector2 a_b) { return !(a_a == a_b); }
        public static implicit operator Vector2(Vector3 a_v) { return new Vector2(a_v.x, a_v.y); }
        public static implicit operator Vector3(Vector2 a_v) { return new Vector3(a_v.x, a_v.y, 0f); }

        public override bool Equals(object a_other) { return a_other is Vector2 && this == (Vector2)a_other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }
        public Vector3(float a_x, float a_y) { x = a_x; y = a_y; z = 0f; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }

        public static float SqrMagnitude(Vector3 a_v) { return a_v.sqrMagnitude; }
        public static float Dot(Vector3 a_a, Vector3 a_b) { return a_a.x * a_b.x + a_a.y * a_b.y + a_a.z * a_b.z; }
        public static Vector3 Cross(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.y * a_b.z - a_a.z * a_b.y, a_a.z * a_b.x - a_a.x * a_b.z, a_a.x * a_b.y - a_a.y * a_b.x); }
        public static Vector3 Scale(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x * a_b.x, a_a.y * a_b.y, a_a.z * a_b.z); }

        public static Vector3 ClampMagnitude(Vector3 a_v, float a_fMax)
        {
            float sqr = a_v.sqrMagnitude;
            return sqr > a_fMax * a_fMax ? a_v * (a_fMax / Mathf.Sqrt(sqr)) : a_v;
        }

        public static Vector3 SmoothDamp(Vector3 a_current, Vector3 a_target, ref Vector3 a_velocity, float a_fSmoothTime)
        {
            return SmoothDamp(a_current, a_target, ref a_velocity, a_fSmoothTime, Mathf.Infinity, Time.deltaTime);
        }

        public static Vector3 SmoothDamp(Vector3 a_current, Vector3 a_target, ref Vector3 a_velocity, float a_fSmoothTime, float a_fMaxSpeed)
        {
            return SmoothDamp(a_current, a_target, ref a_velocity, a_fSmoothTime, a_fMaxSpeed, Time.deltaTime);
        }

        /// <summary>
        /// A critically damped spring (Game Programming Gems 4, 1.10) that never overshoots the
        /// target.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 a_current, Vector3 a_target, ref Vector3 a_velocity, float a_fSmoothTime, float a_fMaxSpeed, float a_fDeltaTime)
        {
            float smoothTime = Mathf.Max(0.0001f, a_fSmoothTime);
            float omega = 2f / smoothTime;
            float x = omega * a_fDeltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = ClampMagnitude(a_current - a_target, a_fMaxSpeed * smoothTime);
            Vector3 target = a_current - change;
            Vector3 temp = (a_velocity + change * omega) * a_fDeltaTime;
            a_velocity = (a_velocity - temp * omega) * exp;
            Vector3 output = target + (change + temp) * exp;
            if (Dot(a_target - a_current, output - a_target) > 0f)
            {
                output = a_target;
                a_velocity = a_fDeltaTime > 0f ? (output - a_target) / a_fDeltaTime : zero;
            }
            return output;
        }

        public static Vector3 operator +(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x + a_b.x, a_a.y + a_b.y, a_a.z + a_b.z); }
        public static Vector3 operator -(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x - a_b.x, a_a.y - a_b.y, a_a.z - a_b.z); }
        public static Vector3 operator -(Vector3 a_a) { return new Vector3(-a_a.x, -a_a.y, -a_a.z); }
        public static Vector3 operator *(Vector3 a_a, float a_d) { return new Vector3(a_a.x * a_d, a_a.y * a_d, a_a.z * a_d); }
        public static Vector3 operator *(float a_d, Vector3 a_a) { return a_a * a_d; }
        public static Vector3 operator /(Vector3 a_a, float a_d) { return new Vector3(a_a.x / a_d, a_a.y / a_d, a_a.z / a_d); }
        public static bool operator ==(Vector3 a_a, Vector3 a_b) { return (a_a - a_b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a_a, Vector3 a_b) { return !(a_a == a_b); }

        public override bool Equals(object a_other) { return a_other is Vector3 && this == (Vector3)a_other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Vector3Int
    {
        public int x { get; set; }
        public int y { get; set; }
        public int z { get; set; }

        public Vector3Int(int a_x, int a_y, int a_z) { x = a_x; y = a_y; z = a_z; }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float a_x, float a_y, float a_z, float a_w) { x = a_x; y = a_y; z = a_z; w = a_w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion AngleAxis(float a_fAngle, Vector3 a_axis)
        {
            float len = a_axis.magnitude;
            if (len < 1e-6f)
            {
                return identity;
            }
            float half = a_fAngle * Mathf.Deg2Rad * 0.5f;
            Vector3 axis = a_axis * ((float)Math.Sin(half) / len);
            return new Quaternion(axis.x, axis.y, axis.z, (float)Math.Cos(half));
        }

        /// <summary>
        /// Rotates z degrees around z, then x around x, then y around y.
        /// </summary>
        public static Quaternion Euler(Vector3 a_euler)
        {
            return AngleAxis(a_euler.y, Vector3.up) * AngleAxis(a_euler.x, new Vector3(1f, 0f, 0f)) * AngleAxis(a_euler.z, new Vector3(0f, 0f, 1f));
        }

        public static Quaternion Euler(float a_x, float a_y, float a_z)
        {
            return Euler(new Vector3(a_x, a_y, a_z));
        }

        public static Quaternion FromToRotation(Vector3 a_from, Vector3 a_to)
        {
            float lengths = Mathf.Sqrt(a_from.sqrMagnitude * a_to.sqrMagnitude);
            if (lengths < 1e-12f)
            {
                return identity;
            }
            float cos = Mathf.Clamp(Vector3.Dot(a_from, a_to) / lengths, -1f, 1f);
            Vector3 axis = Vector3.Cross(a_from, a_to);
            if (axis.sqrMagnitude < 1e-12f)
            {
                if (cos > 0f)
                {
                    return identity;
                }
                axis = Vector3.Cross(a_from, new Vector3(1f, 0f, 0f));
                if (axis.sqrMagnitude < 1e-12f)
                {
                    axis = Vector3.Cross(a_from, Vector3.up);
                }
            }
            return AngleAxis((float)Math.Acos(cos) * Mathf.Rad2Deg, axis);
        }

        public static Quaternion Inverse(Quaternion a_q)
        {
            float n = a_q.x * a_q.x + a_q.y * a_q.y + a_q.z * a_q.z + a_q.w * a_q.w;
            return n == 0f ? identity : new Quaternion(-a_q.x / n, -a_q.y / n, -a_q.z / n, a_q.w / n);
        }

        public static Quaternion operator *(Quaternion a_a, Quaternion a_b)
        {
            return new Quaternion(
                a_a.w * a_b.x + a_a.x * a_b.w + a_a.y * a_b.z - a_a.z * a_b.y,
                a_a.w * a_b.y + a_a.y * a_b.w + a_a.z * a_b.x - a_a.x * a_b.z,
                a_a.w * a_b.z + a_a.z * a_b.w + a_a.x * a_b.y - a_a.y * a_b.x,
                a_a.w * a_b.w - a_a.x * a_b.x - a_a.y * a_b.y - a_a.z * a_b.z);
        }

        public static Vector3 operator *(Quaternion a_q, Vector3 a_v)
        {
            Vector3 u = new Vector3(a_q.x, a_q.y, a_q.z);
            Vector3 t = Vector3.Cross(u, a_v) * 2f;
            return a_v + t * a_q.w + Vector3.Cross(u, t);
        }

        public override string ToString() { return string.Format("({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float a_r, float a_g, float a_b, float a_a) { r = a_r; g = a_g; b = a_b; a = a_a; }
        public Color(float a_r, float a_g, float a_b) : this(a_r, a_g, a_b, 1f) { }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }

        /// <summary>
        /// Channels are compared exactly here, unlike Unity, whose Color equality goes through
        /// Vector4 comparison with a small tolerance.
        /// </summary>
        public static bool operator ==(Color a_a, Color a_b) { return a_a.r == a_b.r && a_a.g == a_b.g && a_a.b == a_b.b && a_a.a == a_b.a; }
        public static bool operator !=(Color a_a, Color a_b) { return !(a_a == a_b); }
        public override bool Equals(object a_other) { return a_other is Color && this == (Color)a_other; }
        public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte a_r, byte a_g, byte a_b, byte a_a) { r = a_r; g = a_g; b = a_b; a = a_a; }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float a_x, float a_y, float a_fWidth, float a_fHeight) { x = a_x; y = a_y; width = a_fWidth; height = a_fHeight; }

        public float xMin { get { return x; } }
        public float yMin { get { return y; } }
        public float xMax { get { return x + width; } }
        public float yMax { get { return y + height; } }

        public bool Contains(Vector2 a_point)
        {
            return a_point.x >= xMin && a_point.x < xMax && a_point.y >= yMin && a_point.y < yMax;
        }
    }
}
