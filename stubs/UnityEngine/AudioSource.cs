// Stand-in for the Unity engine (UnityEngine): an audio source. Nothing is heard; it keeps its state and is
// playing until its clip's length (at its pitch) has passed in real time, or forever when it loops.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private bool m_Loop;
        [SerializeField] private float m_Pitch = 1;
        private bool m_Playing;
        private float m_StartTime;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || !m_Clip) return false;
                return m_Loop || Time.unscaledTime - m_StartTime < m_Clip.length / Mathf.Abs(m_Pitch == 0 ? 1 : m_Pitch);
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.unscaledTime;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}
