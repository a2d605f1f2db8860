/*
 * Holds sound settings edited in the Inspector; AudioManager creates audioSource and copies clip,
 * volume, tom and loop onto it.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Som
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(0.1f, 3f)]
    public float tom;

    public bool loop;

    [HideInInspector]
    public AudioSource audioSource;
}
