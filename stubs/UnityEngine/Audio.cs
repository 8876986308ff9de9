// Stand-in for the Unity engine's audio: no sound is made; a playing clip lasts its game time and a line says what plays.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class Resources
    {
        // The clip stored as Assets/Resources/<path>.wav beside the program, its length read from the WAV header; null where there is none.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".wav");
            if (!File.Exists(file))
                return null;
            byte[] wav = File.ReadAllBytes(file);
            int byteRate = 0, dataSize = 0;
            for (int i = 12; i + 8 <= wav.Length; i += 8 + ((BitConverter.ToInt32(wav, i + 4) + 1) & ~1))
            {
                string chunk = Encoding.ASCII.GetString(wav, i, 4);
                if (chunk == "fmt ")
                    byteRate = BitConverter.ToInt32(wav, i + 16);
                else if (chunk == "data")
                    dataSize = BitConverter.ToInt32(wav, i + 4);
            }
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (float)dataSize / byteRate };
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum AudioRolloffMode
    {
        /// <summary>
        /// Only Linear exists here, so a new AudioSource starts with it, where Unity's enum starts
        /// with Logarithmic and a new AudioSource uses that.
        /// </summary>
        Linear
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool spatialize;
        public float spatialBlend;
        /// <summary>
        /// dopplerLevel, minDistance, maxDistance and reverbZoneMix start at 0 here; a new Unity
        /// AudioSource has 1, 1, 500 and 1.
        /// </summary>
        public float dopplerLevel;
        public AudioRolloffMode rolloffMode;
        public float minDistance;
        public float maxDistance;
        public float reverbZoneMix;

        float end;

        public bool isPlaying => Time.time < end;

        public void Play()
        {
            if (clip == null)
                return;
            end = Time.time + clip.length / pitch;
            Console.WriteLine($"{name} plays {clip.name} at pitch {pitch}, volume {volume}, reverb mix {reverbZoneMix}");
        }
    }

    public enum AudioReverbPreset
    {
        User
    }

    public class AudioReverbZone : Behaviour
    {
        public AudioReverbPreset reverbPreset;
        public float minDistance;
        public float maxDistance;
        public int room;
        public float decayHFRatio;
        public float decayTime;
        public int reverb;
        public float reverbDelay;
        public int reflections;
        public float reflectionsDelay;
        public float diffusion;
        public float density;
    }
}
