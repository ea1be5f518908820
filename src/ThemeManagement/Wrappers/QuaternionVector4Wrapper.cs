/*
 * Converts implicitly between Quaternion and Vector4 by copying x, y, z and w in the same order,
 * so a rotation can be stored or passed as a four-component vector and read back. Example:
 * Quaternion.identity becomes (0, 0, 0, 1).
 */
using UnityEngine;

namespace ThemeManagement.Wrappers
{
    public readonly struct QuaternionVector4Wrapper
    {
        private readonly Quaternion _quaternion;

        public QuaternionVector4Wrapper(Quaternion quaternion)
        {
            _quaternion = quaternion;
        }

        public static implicit operator Quaternion(QuaternionVector4Wrapper quaternionVector4Wrapper)
        {
            return quaternionVector4Wrapper._quaternion;
        }

        public static implicit operator Vector4(QuaternionVector4Wrapper quaternionVector4Wrapper)
        {
            return new Vector4(
                               quaternionVector4Wrapper._quaternion.x, quaternionVector4Wrapper._quaternion.y,
                               quaternionVector4Wrapper._quaternion.z, quaternionVector4Wrapper._quaternion.w
                              );
        }

        public static implicit operator QuaternionVector4Wrapper(Quaternion quaternion)
        {
            return new QuaternionVector4Wrapper(quaternion);
        }

        /// <summary>
        /// No normalization happens here, so a Vector4 that is not unit length yields a quaternion
        /// with exactly those components.
        /// </summary>
        public static implicit operator QuaternionVector4Wrapper(Vector4 vector4)
        {
            return new QuaternionVector4Wrapper(new Quaternion(vector4.x, vector4.y, vector4.z, vector4.w));
        }
    }
}
