/*
 * Plays the Splash scene's tap sound, muted when effects are off and skipped when no clip is set.
 */
using UnityEngine;

public class SoundManagerForSplash : MonoBehaviour
{
    public AudioSource sfxSource;
    public AudioClip tapSound;

    void Awake()
    {
        sfxSource.mute = !Global.isSfxOn;
    }

    public void PlayTapSound()
    {
        if (tapSound != null)
        {
            sfxSource.PlayOneShot(tapSound);
        }
    }
}
