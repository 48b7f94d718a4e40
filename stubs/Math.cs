// Stands in for Unity: vectors, colours, curves, layer masks and the display.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        /// <summary>
        /// Only x and y are printed in this stub, unlike Unity, whose Vector3 text also shows z.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
        /// <summary>
        /// This stub's Quaternion has no components and carries no rotation, unlike Unity's
        /// identity of (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0);
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        /// <summary>
        /// This stub tests only x and y, with edges counted as inside, unlike Unity, which also
        /// tests z.
        /// </summary>
        public bool Contains(Vector3 point) =>
            Math.Abs(point.x - center.x) * 2 <= size.x && Math.Abs(point.y - center.y) * 2 <= size.y;
        /// <summary>
        /// This stub ignores z and uses strict comparisons, so boxes that only touch do not
        /// intersect, unlike Unity, where touching bounds count.
        /// </summary>
        public bool Intersects(Bounds other) =>
            Math.Abs(center.x - other.center.x) * 2 < size.x + other.size.x && Math.Abs(center.y - other.center.y) * 2 < size.y + other.size.y;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        /// <summary>Straight lines between the keys, held flat outside them.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time <= b.time) return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
            }
            return keys[keys.Length - 1].value;
        }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    /// <summary>One display with a short list of modes.</summary>
    public static class Screen
    {
        public static Resolution[] resolutions { get; private set; }
        public static Resolution currentResolution { get; private set; }
        public static int width => currentResolution.width;
        public static int height => currentResolution.height;

        static Screen() => Reset();

        internal static void Reset()
        {
            // This stub reports a fixed list of modes and starts on 1920 by 1080 at 60 Hz, unlike
            // Unity, which reports the real display.
            resolutions = new[] { (1280, 720, 60), (1920, 1080, 60), (1920, 1080, 144), (2560, 1440, 60) }
                .Select(m => new Resolution { width = m.Item1, height = m.Item2, refreshRate = m.Item3 }).ToArray();
            currentResolution = resolutions[1];
        }

        /// <summary>A zero size keeps the current mode.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored in this stub, unlike Unity, which switches the
            // window mode.
            if (width > 0 && height > 0)
                currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
        }
    }
}
