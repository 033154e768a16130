/*
 * Keeps one audio player alive across scene loads. The first instance becomes the static singleton
 * and, in Awake, gives each configured Sound its own AudioSource; any later instance destroys
 * itself. Other code plays, pauses, resumes or stops a sound by name. Every frame the "Theme"
 * sound is paused in scenes whose name starts with "Maze" and unpaused in all others.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{

    public Sound[] sounds;
    public static AudioManager instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

        }
        else
        {
            // A duplicate that arrives with a newly loaded scene removes itself, and the return
            // keeps it from creating AudioSources.
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;

            s.source.outputAudioMixerGroup = s.output;
        }
    }

    void Start()
    {
        Play("Theme");
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name.StartsWith("Maze"))
        {
            Pause("Theme");
        }
        else
        {
            Resume("Theme");
        }
    }

    public void Play(string name)
    {

        // Array.Find returns the first entry with that name, or null when none matches; this
        // method logs that case instead of throwing.
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            Debug.LogWarning("Sound " + name + " doesn't exist");
            return;
        }
        s.source.Play();
    }
    public void Pause(string name)
    {

        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Pause();
    }

    public void Resume(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.UnPause();
    }
    public void Stop(string name)
    {

        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Stop();

    }
}
