// Stand-in for the audio toolkit's controller, which no registry serves: a small working
// replacement that plays its named clips on one AudioSource.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public List<AudioClip> clips = new List<AudioClip>();
    public AudioSource source;
    private static AudioController instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>Plays the clip of that name, looping.</summary>
    public static void PlayMusic(string audioID, Transform parentObj)
    {
        instance.source.clip = instance.clips.Find(c => c.name == audioID);
        instance.source.loop = true;
        instance.source.Play();
    }
}
