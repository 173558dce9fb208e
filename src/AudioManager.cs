using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one instance alive across scenes that owns an AudioSource for each Sound and plays sounds
/// by name.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public UnityEngine.Audio.AudioMixerGroup mixerGroup;
    public Sound[] sounds;

    private void Awake()
    {
        //We check if an instance of AudioManager already exists
        if (instance != null)
        {
            //In this case, we stop this instance
            Destroy(gameObject);
        }
        else
        {
            //We set this script's instance into the static var instance
            instance = this;
            //we make sure it's not destroyid while loading scenes
            DontDestroyOnLoad(gameObject);
        }

        //For each type of sounds into our Array of sounds...
        foreach (Sound sound in sounds)
        {
            //We generate an audioSource for each sound into the sound.source variable
            sound.source = gameObject.AddComponent<AudioSource>();
            //We link the sound's audio clip into the audioSource
            sound.source.clip = sound.clip;
            //We set the loop of the audioSource to the loop of the sound
            sound.source.loop = sound.loop;
            //We set the outputAudioMixerGroup of the audioSource to the mixer of the sound
            sound.source.outputAudioMixerGroup = sound.mixerGroup;
        }
    }

    private void Start()
    {
        //The theme of the game is played is soon as the audioManager is loaded
        Play("Theme");
    }

    /// <summary>
    /// The lookup matches exact, case-sensitive names; with duplicate names the first one in the
    /// array wins.
    /// </summary>
    public void Play ( string sound)
    {
        //We find the sound in the array of sounds via his name
        Sound s = Array.Find(sounds, item => item.name == sound);
        //If the sound is not found, we simply output an errror
        if(s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }
        //We apply audioManager's variations to the source of the sound
        s.source.volume = s.volume * (1f + UnityEngine.Random.Range(-s.volumeVariance / 2f, s.volumeVariance / 2f));
        s.source.pitch = s.pitch * (1f + UnityEngine.Random.Range(-s.pitchVariance / 2f, s.pitchVariance / 2f));
        //We play the sound's source
        s.source.Play();
    }

    public void Stop (string sound)
    {
        //We find the sound in the array of sounds via his name
        Sound s = Array.Find(sounds, item => item.name == sound);
        //If the sound is not found, we simply output an errror
        if (s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }
        //We stop the sound's source
        s.source.Stop();
    }
}
