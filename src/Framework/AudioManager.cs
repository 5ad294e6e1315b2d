using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// Plays music and sounds by clip name; with no audio device here, each clip is logged.
    /// </summary>
    public class AudioManager
    {
        public void PlaySound(string clip)
        {
            Debug.Log("Sound " + clip);
        }

        public void PlayMusic(string clip)
        {
            Debug.Log("Music " + clip);
        }

        public void StopMusic()
        {
            Debug.Log("Music stopped");
        }
    }
}
