// Stand-in for the Unity engine: vectors, rotations, the transform and random numbers; System.Numerics does the arithmetic.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Prints each component in full, where Unity's ToString rounds to a fixed count of
        /// decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        N.Quaternion numerics => new N.Quaternion(x, y, z, w);

        const float Deg2Rad = System.MathF.PI / 180;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle * Deg2Rad));
        }

        // Turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.numerics * b.numerics);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.numerics);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        /// <summary>
        /// Also unrounded, unlike Unity's Quaternion.ToString.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z}, {w})";
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Euler angles in degrees about the object's own axes.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return localRotation * direction;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        // The shorter way round from a to b, t clamped to 0..1.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180)
                delta -= 360;
            return a + delta * Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Both ends possible, also where min is above max.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
        }

        // max left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
