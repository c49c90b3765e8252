// Stand-in for the Unity engine (UnityEngine.AudioSource): playback state only, nothing is heard.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private float vol = 1f;
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public float volume
        {
            get { return vol; }
            set { vol = Mathf.Clamp(value, 0f, 1f); }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop here; in Unity it turns false once a non-looping clip
            // finishes.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
        }

        public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position, float volume)
        {
        }
    }
}
