// Stands in for the Unity engine: vectors, colours, Mathf, Random and the inspector's Range.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0f, 0f, 0f);

        public static Color white => new Color(1f, 1f, 1f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        internal static float Clamp01(float t) => t < 0f ? 0f : t > 1f ? 1f : t;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>
        /// Gradient noise: a pseudo-random unit gradient at each whole lattice point, blended with a
        /// smooth fade, so nearby inputs give nearby values; scaled into 0..1.
        /// </summary>
        public static float PerlinNoise(float x, float y)
        {
            double fx = Math.Floor(x), fy = Math.Floor(y), dx = x - fx, dy = y - fy;
            int ix = (int)fx, iy = (int)fy;
            double u = Fade(dx), v = Fade(dy);
            double bottom = Mix(Gradient(ix, iy, dx, dy), Gradient(ix + 1, iy, dx - 1, dy), u);
            double top = Mix(Gradient(ix, iy + 1, dx, dy - 1), Gradient(ix + 1, iy + 1, dx - 1, dy - 1), u);
            // Clamped into 0..1 here, while Unity's PerlinNoise can return slightly less than 0 or
            // more than 1.
            return Clamp01((float)(0.5 + Mix(bottom, top, v) * Math.Sqrt(0.5)));
        }

        static double Fade(double t) => t * t * t * (t * (t * 6 - 15) + 10);

        static double Mix(double a, double b, double t) => a + (b - a) * t;

        static double Gradient(int ix, int iy, double dx, double dy)
        {
            uint h = unchecked((uint)ix * 374761393u + (uint)iy * 668265263u);
            h = unchecked((h ^ (h >> 13)) * 1274126177u);
            double angle = (h ^ (h >> 16)) / 4294967296.0 * 2 * Math.PI;
            return Math.Cos(angle) * dx + Math.Sin(angle) * dy;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// NextDouble stays below 1, so unlike Unity's float Range, maxInclusive is reached only
        /// through float rounding.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Both bounds are dropped; Unity's RangeAttribute keeps them in its min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
