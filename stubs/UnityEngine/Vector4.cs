// Stand-in for the Unity engine (UnityEngine): the 4D vector value type.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector4 : IEquatable<Vector4>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Vector4 zero
        {
            get { return new Vector4(0f, 0f, 0f, 0f); }
        }

        /// <summary>
        /// Unlike Unity, this stub overrides neither Equals(object) nor GetHashCode and has no ==
        /// operator.
        /// </summary>
        public bool Equals(Vector4 other)
        {
            return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})",
                                 Mathf.Format(x, "F2"),
                                 Mathf.Format(y, "F2"),
                                 Mathf.Format(z, "F2"),
                                 Mathf.Format(w, "F2"));
        }
    }
}
