// Stand-in for the game engine (UnityEngine): vectors, rotations, colours, rectangles and random
// numbers as the scripts use them. Not the engine's code.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    // Euler angles turn about z, then x, then y, in degrees, as the engine's do.
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion axis(Vector3 a, float degrees)
        {
            double h = degrees * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return axis(Vector3.up, y) * axis(new Vector3(1, 0, 0), x) * axis(Vector3.forward, z);
        }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public Vector3 eulerAngles
        {
            get
            {
                double r12 = 2 * (y * z - x * w), r02 = 2 * (x * z + y * w), r22 = 1 - 2 * (x * x + y * y);
                double r10 = 2 * (x * y + z * w), r11 = 1 - 2 * (x * x + z * z), r20 = 2 * (x * z - y * w), r00 = 1 - 2 * (y * y + z * z);
                double ax = Math.Asin(Math.Max(-1, Math.Min(1, -r12))), ay, az;
                if (Math.Abs(r12) < 0.99999) { ay = Math.Atan2(r02, r22); az = Math.Atan2(r10, r11); }
                else { ay = Math.Atan2(-r20, r00); az = 0; }
                return new Vector3(degrees(ax), degrees(ay), degrees(az));
            }
        }

        static float degrees(double radians)
        {
            double d = radians * 180 / Math.PI % 360;
            if (d < 0) d += 360;
            // Rounds to four decimals, which Unity's eulerAngles does not do.
            return (float)Math.Round(d, 4) % 360;
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = forward.normalized;
            // A zero forward gives identity silently, where Unity also logs that the viewing
            // vector is zero.
            if (f.magnitude < 0.5f) return identity;
            Vector3 r = Vector3.Cross(upwards, f).normalized;
            if (r.magnitude < 0.5f) r = Vector3.Cross(new Vector3(1, 0, 0), f).normalized;
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
            double wa = 1 - t, wb = t;
            if (dot < 0.9995)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = Math.Sin((1 - t) * angle) / sin;
                wb = Math.Sin(t * angle) / sin;
            }
            Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Abs(float v) { return Math.Abs(v); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public static class Random
    {
        /// <summary>
        /// A System.Random, so a given seed yields other numbers than Unity's own generator would,
        /// and the seed cannot be read back as it can in Unity.
        /// </summary>
        static System.Random generator = new System.Random(0);

        // Tests and the host may set the seed.
        public static int seed { set { generator = new System.Random(value); } }

        // The maximum is excluded; for min > max the result lies in max+1..min.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
        }

        // Both ends are included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (generator.Next(0, (1 << 24) + 1) / (float)(1 << 24));
        }
    }
}
