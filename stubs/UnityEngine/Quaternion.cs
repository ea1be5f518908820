// Stand-in for the Unity engine (UnityEngine): the rotation value type.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Euler angles follow Unity's order: z first, then x, then y, all in degrees.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Angles in 0..360, read back from the rotation with x kept in -90..90. At x = ±90 the z
        /// angle is 0 and the whole turn about the vertical goes to y.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double length = Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);
                if (length == 0.0)
                {
                    return new Vector3(0f, 0f, 0f);
                }

                double qx = x / length, qy = y / length, qz = z / length, qw = w / length;
                double r10 = 2.0 * (qx * qy + qw * qz);
                double r11 = 1.0 - 2.0 * (qx * qx + qz * qz);
                double r12 = 2.0 * (qy * qz - qw * qx);
                double ex = Math.Atan2(-r12, Math.Sqrt(r10 * r10 + r11 * r11));

                // With q = qy * qx * qz and half angles a, b, c of x, y, z:
                // (qw - qx, qy + qz) = (cos a - sin a) * (cos(b + c), sin(b + c)) and
                // (qw + qx, qy - qz) = (cos a + sin a) * (cos(b - c), sin(b - c)).
                // Both factors are >= 0 for x in -90..90, so the sum and difference are read
                // directly; at x = +90 the first vanishes, at x = -90 the second.
                double sumWeight = Math.Sqrt((qw - qx) * (qw - qx) + (qy + qz) * (qy + qz));
                double difWeight = Math.Sqrt((qw + qx) * (qw + qx) + (qy - qz) * (qy - qz));
                double sum = Math.Atan2(qy + qz, qw - qx);
                double dif = Math.Atan2(qy - qz, qw + qx);
                if (sumWeight < 1e-6)
                {
                    sum = dif;
                }
                else if (difWeight < 1e-6)
                {
                    dif = sum;
                }

                return new Vector3(ToDegrees360(ex), ToDegrees360(sum + dif), ToDegrees360(sum - dif));
            }
        }

        private static float ToDegrees360(double radians)
        {
            // Adding 0 turns -0 into 0.
            double degrees = radians * (180.0 / Math.PI) + 0.0;
            if (degrees < 0.0)
            {
                degrees += 360.0;
            }

            float result = (float)degrees;
            if (result >= 360f)
            {
                result -= 360f;
            }

            return result;
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * (Math.PI / 360.0);
            double hy = y * (Math.PI / 360.0);
            double hz = z * (Math.PI / 360.0);
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);
            // q = qy * qx * qz
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// Rotation of angle degrees about axis; the axis is normalized first.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double length = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
            if (length < 1e-6)
            {
                return identity;
            }

            double half = angle * (Math.PI / 360.0);
            double s = Math.Sin(half) / length;
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            float lengthSq = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
            if (lengthSq == 0f)
            {
                return rotation;
            }

            return new Quaternion(-rotation.x / lengthSq, -rotation.y / lengthSq, -rotation.z / lengthSq, rotation.w / lengthSq);
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x2 = rotation.x * 2f;
            float y2 = rotation.y * 2f;
            float z2 = rotation.z * 2f;
            float xx = rotation.x * x2;
            float yy = rotation.y * y2;
            float zz = rotation.z * z2;
            float xy = rotation.x * y2;
            float xz = rotation.x * z2;
            float yz = rotation.y * z2;
            float wx = rotation.w * x2;
            float wy = rotation.w * y2;
            float wz = rotation.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z,
                (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z,
                (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z);
        }
    }
}
