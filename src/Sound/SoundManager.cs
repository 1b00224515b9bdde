/*
 * Plays the game's sounds through one AudioSource that InitSound sets up on this object. The
 * static PlaySound lets any code play a clip, once or looping, through the instance InitSound set.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Sound
{
    public class SoundManager : MonoBehaviour
    {
        [SerializeField]
        AudioSource audioSource;

        static SoundManager instance;

        public void InitSound()
        {
            instance = this;
            if (audioSource == null) audioSource = gameObject.AddComponent<AudioSource>();
        }

        /// <summary>
        /// A looping clip replaces the one playing; a clip played once plays over it.
        /// </summary>
        public static void PlaySound(AudioClip clip, bool loop)
        {
            if (loop)
            {
                instance.audioSource.clip = clip;
                instance.audioSource.loop = true;
                instance.audioSource.Play();
            }
            else
            {
                instance.audioSource.PlayOneShot(clip);
            }
        }
    }
}
