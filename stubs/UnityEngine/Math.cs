// Stand-in for Unity's math types (vectors, colour, Mathf, Random, rays, planes, bounds, frustum tests): only the members the game's scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        /// <summary>
        /// A zero vector gives NaN components here, since 1 / 0 is infinity and 0 times infinity is
        /// NaN, unlike Unity, which returns a zero vector when the magnitude is too small to
        /// normalize.
        /// </summary>
        public Vector3 normalized { get { return this * (1 / magnitude); } }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class ColorUtility
    {
        /// <summary>Reads #RGB, #RGBA, #RRGGBB or #RRGGBBAA; anything else gives false and a clear colour.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default(Color);
            // Strings without a leading # give false here, so colour names such as red are not
            // read, unlike Unity, which accepts a set of named colours.
            if (htmlString == null || !htmlString.StartsWith("#")) return false;
            string hex = htmlString.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                string wide = "";
                foreach (char c in hex) wide += new string(c, 2);
                hex = wide;
            }
            if (hex.Length == 6) hex += "ff";
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            color = new Color((v >> 24) / 255f, (v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Rad2Deg = 180f / PI;

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        public static float Ceil(float f)
        {
            return (float)Math.Ceiling(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Between 0 and 1, both included.</summary>
        public static float value { get { return random.Next(0, 16777217) / 16777216f; } }

        /// <summary>The upper bound is excluded; an empty range gives min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }

        public Vector3 direction { get; }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    /// <summary>The points p with Dot(normal, p) + distance = 0; the normal's side is positive.</summary>
    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; }

        public float distance { get; }

        public float GetDistanceToPoint(Vector3 point)
        {
            return Vector3.Dot(normal, point) + distance;
        }

        /// <summary>False when the ray runs parallel (enter 0) or the plane lies behind it.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Math.Abs(along) < 1e-6f)
            {
                enter = 0;
                return false;
            }
            enter = -GetDistanceToPoint(ray.origin) / along;
            return enter > 0;
        }
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; }

        public Vector3 size { get; }

        public Vector3 extents { get { return size * 0.5f; } }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far planes of the orthographic view, normals inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            // Only the camera's position is used, and the view is always taken as orthographic and
            // looking along +z, unlike Unity, which builds the planes from the camera's projection
            // and rotation.
            var c = camera.transform.position;
            float h = camera.orthographicSize;
            float w = h * camera.aspect;
            return new[]
            {
                new Plane(new Vector3(1, 0, 0), new Vector3(c.x - w, c.y, c.z)),
                new Plane(new Vector3(-1, 0, 0), new Vector3(c.x + w, c.y, c.z)),
                new Plane(new Vector3(0, 1, 0), new Vector3(c.x, c.y - h, c.z)),
                new Plane(new Vector3(0, -1, 0), new Vector3(c.x, c.y + h, c.z)),
                new Plane(new Vector3(0, 0, 1), new Vector3(c.x, c.y, c.z + camera.nearClipPlane)),
                new Plane(new Vector3(0, 0, -1), new Vector3(c.x, c.y, c.z + camera.farClipPlane)),
            };
        }

        /// <summary>True unless the whole box lies on the outer side of one plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (var plane in planes)
            {
                var e = bounds.extents;
                var n = plane.normal;
                var farthest = bounds.center + new Vector3(Math.Sign(n.x) * e.x, Math.Sign(n.y) * e.y, Math.Sign(n.z) * e.z);
                if (plane.GetDistanceToPoint(farthest) < 0) return false;
            }
            return true;
        }
    }
}
