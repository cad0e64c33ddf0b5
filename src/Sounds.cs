/*
 * Serializable pairing of a sound name with its clip.
 */
using UnityEngine;
[System.Serializable]
public class Sounds
{

    public string name;
    public AudioClip clip;

    /// <summary>
    /// Hidden from the inspector, so it is never assigned there.
    /// </summary>
    [HideInInspector] public AudioSource audio;
}
