// Stand-in for the Unity engine (UnityEngine): a sound clip. No sound is played here; a clip has only its
// length, read from its WAV header.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal static AudioClip FromWav(string name, byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            int dataSize = 0;
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
                if (wav[i] == 'd' && wav[i + 1] == 'a' && wav[i + 2] == 't' && wav[i + 3] == 'a')
                {
                    dataSize = BitConverter.ToInt32(wav, i + 4);
                    break;
                }
            return new AudioClip { name = name, length = byteRate > 0 ? (float)dataSize / byteRate : 0 };
        }
    }
}
