// Stand-in for the Unity engine (UnityEngine): the attributes the scripts use (SerializeField, HideInInspector, DisallowMultipleComponent).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a non-public field as saved with its object, so Instantiate copies it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Hides a field in the editor; it stays serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Allows at most one component of the marked type on a game object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
