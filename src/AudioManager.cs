/*
 * Keeps a single audio object alive across scene loads. It gives each entry in sounds its own
 * AudioSource with that entry's clip, and plays an entry on request by matching its name.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public Sounds[] sounds;

    private bool adIsplay,timerCheck;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A copy that arrives with a later scene destroys itself, so the first instance and
            // its AudioSources stay the only ones.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        foreach (Sounds item in sounds)
        {
            item.audio = gameObject.AddComponent<AudioSource>();
            item.audio.clip = item.clip;

            item.audio.playOnAwake = false;
        }
    }

    public void Play(string name)
    {
        // Takes the first entry whose name matches. An unknown name plays nothing.
        Sounds s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            return;
        }
        s.audio.Play();
    }
}
