// Stand-in for the Unity engine (UnityEngine): a particle system (nothing is drawn, so Play does nothing).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }
}
