// Stand-in for the Unity engine (UnityEngine): a material, as plain state.
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader { get; set; }
    }
}
