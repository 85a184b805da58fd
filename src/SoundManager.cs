/*
 * Plays the game's music and effects from one clip table indexed by the SoundState ids, through a
 * static instance other scripts call. Awake mutes each source from the saved Global settings and
 * Start begins the main theme. Music is tracked by id, so asking again for the playing track
 * leaves it running.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource bgMusicSource;
    public AudioSource sfxSource;
    public AudioSource wheelSpinSource;
    // The scene's other effect sources (appliances, customers), muted together while the game is paused.
    public List<AudioSource> sfxSourceList = new List<AudioSource>();
    // Indexed by the SoundState ids; the scene holds one clip for each.
    public AudioClip[] audioClips;

    // Set for a raised pitch on the next purchase sound.
    public bool purchasePitch;

    /// <summary>
    /// SoundState id of the looping track, or -1 when none. PlayBGSound and StopPartyBusBG compare
    /// against it.
    /// </summary>
    int currentBGSound = -1;

    void Awake()
    {
        instance = this;
        bgMusicSource.mute = !Global.isBGMusicOn;
        sfxSource.mute = !Global.isSfxOn;
        wheelSpinSource.mute = !Global.isSfxOn;
    }

    void Start()
    {
        PlayBGSound(SoundState.BG_MUSIC_MAIN);
    }

    public void PlaySFX(int sound)
    {
        // The pitch is set on every call, so the raised pitch lasts only while purchasePitch stays
        // set.
        sfxSource.pitch = purchasePitch ? 1.2f : 1f;
        sfxSource.PlayOneShot(audioClips[sound]);
    }

    public void PlayBGSound(int sound)
    {
        // A repeat request for the playing track returns here without restarting it. A stopped
        // track with the same id plays again.
        if (currentBGSound == sound && bgMusicSource.isPlaying)
        {
            return;
        }
        currentBGSound = sound;
        bgMusicSource.clip = audioClips[sound];
        bgMusicSource.loop = true;
        bgMusicSource.mute = !Global.isBGMusicOn;
        bgMusicSource.Play();
    }

    public void StopBGSound()
    {
        bgMusicSource.Stop();
        currentBGSound = -1;
    }

    public void StopPartyBusBG()
    {
        // Only the party tracks stop here; any other theme keeps playing.
        if (currentBGSound == SoundState.BG_PARTY_SOUND || currentBGSound == SoundState.PARTY_BUS_SEA_AMBIENCE)
        {
            StopBGSound();
        }
    }

    public void StopWheelSpin()
    {
        wheelSpinSource.Stop();
    }

    public void MuteAllSFXFromList(bool mute)
    {
        for (int i = 0; i < sfxSourceList.Count; i++)
        {
            if (sfxSourceList[i] != null)
            {
                sfxSourceList[i].mute = mute;
            }
        }
    }
}
