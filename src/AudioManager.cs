/*
 * Keeps one sound player alive across scene loads. The first instance gives each Som its own
 * AudioSource set from its fields, and any later copy destroys itself.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class AudioManager : MonoBehaviour
{
    public Som[] sons;

    public static AudioManager instance;

    void Awake()
    {
        if (instance == null)
            instance = this;
        else
        {
            Destroy(gameObject);
            // Returning here stops a duplicate from adding AudioSources before its deferred
            // destruction.
            return;
        }

        DontDestroyOnLoad(gameObject);

        foreach (Som s in sons)
        {
            s.audioSource = gameObject.AddComponent<AudioSource>();
            s.audioSource.clip = s.clip;

            s.audioSource.volume = s.volume;
            s.audioSource.pitch = s.tom;
            s.audioSource.loop = s.loop;

        }
    }

    public void Play(string nome)
    {
        // The first Som whose name matches is played; an unknown name plays nothing.
        Som s = Array.Find(sons, som => som.name == nome);
        if (s == null)
            return;
        s.audioSource.Play();
    }
}
