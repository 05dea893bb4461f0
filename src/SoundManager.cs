using System;
using UnityEngine;

/// <summary>
/// Plays the scene's music and sounds by clip name, unless the sound is muted in the settings.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource musicAudioCSource;
    public AudioSource btnAudioSource;
    public AudioClip[] clips;

    public string Click = "click";
    public string Horn = "horn";

    void Awake()
    {
        Instance = this;
    }

    public void PlayAudio(string clipName)
    {
        if (!SetManager.Instance.SoundMute)
        {
            btnAudioSource.PlayOneShot(GetClip(clipName));
        }
    }

    public void PlayBGM(string clipName)
    {
        musicAudioCSource.clip = GetClip(clipName);
        PlayBGM();
    }

    /// <summary>
    /// Starts the music, or stops it when the sound is muted.
    /// </summary>
    public void PlayBGM()
    {
        if (SetManager.Instance.SoundMute)
        {
            musicAudioCSource.Stop();
        }
        else if (!musicAudioCSource.isPlaying)
        {
            musicAudioCSource.Play();
        }
    }

    AudioClip GetClip(string clipName)
    {
        return Array.Find(clips, c => c.name == clipName);
    }
}
