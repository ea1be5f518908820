// Stand-in for the Unity engine (UnityEngine): a shader, known by its name only.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
