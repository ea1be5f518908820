// Stand-in for the Unity engine (UnityEngine): what Unity's serializer does to a component's fields. Instantiate
// copies the serialized fields (public or [SerializeField]; not static, [NonSerialized], delegates or
// properties), remapping references into the cloned hierarchy; a null serialized list, array, string or
// [Serializable] class is left empty, as after AddComponent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        /// <summary>
        /// Copying and null-filling stop at this depth here and give null beyond it. Unity's
        /// serializer allows serializable classes nested ten levels deep.
        /// </summary>
        private const int MaxDepth = 7;
        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        private static FieldInfo[] Fields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                                  BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) &&
                            !f.IsNotSerialized && !f.IsInitOnly && IsSerializable(f.FieldType))
                            list.Add(f);
                return s_Fields[type] = list.ToArray();
            }
        }

        private static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                return true;
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract || type.IsPointer)
                return false;
            // Here, arrays of arrays and lists of lists pass whenever their innermost element
            // does. Unity's serializer skips jagged arrays and nested containers.
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(type.GetGenericArguments()[0]);
            if (type.IsValueType) return type.Namespace == "UnityEngine" || type.IsSerializable;
            return type.IsSerializable && !(type.Namespace ?? "").StartsWith("System");
        }

        private static bool IsPlainClass(Type type)
        {
            return !type.IsValueType && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) &&
                   !type.IsArray && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
        }

        public static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in Fields(from.GetType()))
                f.SetValue(to, Copy(f.FieldType, f.GetValue(from), map, depth));
        }

        private static object Copy(Type type, object value, Dictionary<Object, Object> map, int depth)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            if (value == null) return Empty(type, depth);
            if (type.IsValueType || value is string) return value;
            if (depth >= MaxDepth) return null;
            if (type.IsArray)
            {
                var source = (Array)value;
                var array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                    array.SetValue(Copy(type.GetElementType(), source.GetValue(i), map, depth + 1), i);
                return array;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(type);
                Type element = type.GetGenericArguments()[0];
                foreach (var item in list) copy.Add(Copy(element, item, map, depth + 1));
                return copy;
            }
            // The copy keeps the runtime type of a plain class. Unity's serializer, without
            // SerializeReference, stores such a field by its declared type, so an instance of a
            // derived class comes back as the declared class.
            var instance = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }

        private static object Empty(Type type, int depth)
        {
            if (type == typeof(string)) return "";
            if (typeof(Object).IsAssignableFrom(type) || depth >= MaxDepth) return null;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            var instance = Activator.CreateInstance(type, true);
            if (IsPlainClass(type)) FillNulls(instance, depth + 1);
            return instance;
        }

        /// <summary>Null serialized strings, lists, arrays and [Serializable] classes become empty ones.</summary>
        public static void FillNulls(object target, int depth = 0)
        {
            foreach (var f in Fields(target.GetType()))
                if (f.GetValue(target) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(target, Empty(f.FieldType, depth));
        }
    }
}
