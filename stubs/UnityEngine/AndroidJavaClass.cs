// Stand-in for the Unity engine (UnityEngine): a Java class of the Android host. CallStatic calls the public
// static method of that name on the loaded .NET type whose full name is the Java class name.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private readonly Type m_Type;

        public AndroidJavaClass(string className)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                m_Type = m_Type ?? assembly.GetType(className);
            if (m_Type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)Invoke(methodName, args);
        }

        private object Invoke(string methodName, object[] args)
        {
            foreach (var method in m_Type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                if (method.Name == methodName && method.GetParameters().Length == args.Length)
                    return method.Invoke(null, args);
            throw new Exception("java.lang.NoSuchMethodError: " + methodName);
        }
    }
}
