// Stand-in for the Unity engine (UnityEngine): a particle system, as plain state (nothing is drawn).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
