/*
 * Plays the game's sound effects through two AudioSources that Awake adds to this object: one
 * takes both button clips as one-shots, and the other is shared by all seven tool clips. Because
 * the tools share one source, starting a tool sound swaps out whichever tool clip was looping, so
 * at most one loops at a time, while button one-shots can overlap it and each other.
 */
using UnityEngine;

/// <summary>
/// Buttons play their clip once. A tool's clip loops on its own source until StopInGameLoop.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public AudioClip buttonSound;
    public AudioClip button1Sound;
    public AudioClip blenderSound;
    public AudioClip creamApplySound;
    public AudioClip stethoScopeSound;
    public AudioClip thermometerSound;
    public AudioClip measurementSound;
    public AudioClip showerSound;
    public AudioClip towelSound;

    AudioSource buttonSource;
    AudioSource inGameLoop;

    void Awake()
    {
        buttonSource = gameObject.AddComponent<AudioSource>();
        inGameLoop = gameObject.AddComponent<AudioSource>();
        // Set only here; PlayInGameLoop swaps the clip and keeps this flag, so every tool clip
        // loops.
        inGameLoop.loop = true;
    }

    public void PlayButtonSound() { buttonSource.PlayOneShot(buttonSound); }
    public void PlayButton1Sound() { buttonSource.PlayOneShot(button1Sound); }
    public void PlayBlenderSound() { PlayInGameLoop(blenderSound); }
    public void PlayCreamApplySound() { PlayInGameLoop(creamApplySound); }
    public void PlayStethoScopeSound() { PlayInGameLoop(stethoScopeSound); }
    public void PlayThermometerSound() { PlayInGameLoop(thermometerSound); }
    public void PlayMeasurementSound() { PlayInGameLoop(measurementSound); }
    public void PlayShowerSound() { PlayInGameLoop(showerSound); }
    public void PlayTowelSound() { PlayInGameLoop(towelSound); }

    void PlayInGameLoop(AudioClip clip)
    {
        inGameLoop.clip = clip;
        inGameLoop.Play();
    }

    public void StopInGameLoop()
    {
        inGameLoop.Stop();
        inGameLoop.clip = null;
    }
}
