// Stand-in for the engine's vector math: only the members that src/ calls, handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x; y = _y; z = _z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        /// <summary>
        /// System.Numerics gives NaN components when normalizing a zero vector, whereas Unity's
        /// normalized returns the zero vector for one too small to normalize.
        /// </summary>
        public Vector3 normalized { get { return From(N.Vector3.Normalize(ToNumerics())); } }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return From(a.ToNumerics() - b.ToNumerics());
        }

        public static implicit operator Vector4(Vector3 v)
        {
            return new Vector4(v.x, v.y, v.z, 0);
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return From(N.Vector3.Cross(a.ToNumerics(), b.ToNumerics()));
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return N.Vector3.Distance(a.ToNumerics(), b.ToNumerics());
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return From(N.Vector3.Lerp(current.ToNumerics(), target.ToNumerics(), maxDistanceDelta / distance));
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }

        N.Vector3 ToNumerics()
        {
            return new N.Vector3(x, y, z);
        }

        static Vector3 From(N.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Vector4
    {
        internal N.Vector4 value;

        public Vector4(float _x, float _y, float _z, float _w)
        {
            value = new N.Vector4(_x, _y, _z, _w);
        }
    }

    /// <summary>
    /// Takes its basis vectors as columns; System.Numerics keeps them in rows.
    /// </summary>
    public struct Matrix4x4
    {
        N.Matrix4x4 matrix;

        public Matrix4x4(Vector4 column0, Vector4 column1, Vector4 column2, Vector4 column3)
        {
            matrix = N.Matrix4x4.Create(column0.value, column1.value, column2.value, column3.value);
        }

        public Quaternion rotation { get { return new Quaternion(N.Quaternion.CreateFromRotationMatrix(matrix)); } }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        internal Quaternion(N.Quaternion q)
        {
            x = q.X; y = q.Y; z = q.Z; w = q.W;
        }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            N.Quaternion a = new N.Quaternion(from.x, from.y, from.z, from.w);
            N.Quaternion b = new N.Quaternion(to.x, to.y, to.z, to.w);
            float dot = Math.Min(Math.Abs(N.Quaternion.Dot(a, b)), 1f);
            float degrees = 2f * MathF.Acos(dot) * 180f / MathF.PI;
            if (degrees <= maxDegreesDelta)
            {
                return to;
            }
            return new Quaternion(N.Quaternion.Slerp(a, b, maxDegreesDelta / degrees));
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
        }
    }
}
