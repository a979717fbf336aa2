/*
 * Plays fixed clips through one AudioSource: each public method passes its own clip to PlaySound,
 * which plays it only when Constants.isSoundOn() is true.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds once each, only while sound is on.
/// </summary>
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so a later Awake replaces it.
    /// </summary>
    public static SoundController Instance;
    public AudioSource audioSource;
    public AudioClip buttonClip;
    public AudioClip carCrashClip;
    public AudioClip greenRingClip;
    public AudioClip starsClip;
    public AudioClip typeWriterClip;

    void Awake()
    {
        Instance = this;
    }

    public void ButtonSoundPlay()
    {
        PlaySound(buttonClip);
    }

    public void CarCrashSoundPlay()
    {
        PlaySound(carCrashClip);
    }

    public void GreenRingSoundPlay()
    {
        PlaySound(greenRingClip);
    }

    public void StarsSoundPlay()
    {
        PlaySound(starsClip);
    }

    public void TypeWriterSound()
    {
        PlaySound(typeWriterClip);
    }

    void PlaySound(AudioClip clip)
    {
        if (Constants.isSoundOn())
        {
            // PlayOneShot lets a new clip overlap one that is still playing.
            audioSource.PlayOneShot(clip);
        }
    }
}
