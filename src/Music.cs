/*
 * Same shape as a menu sound but for a looping music track, with Stop added. SetSource assigns the
 * clip and turns looping on, and it must run before Play or Stop. Volume and pitch are applied
 * again on each Play.
 */
using UnityEngine;

[System.Serializable]
public class Music
{
    public MusicIndex musicIndex;
    public AudioClip clip;
    AudioSource source;

    [Range(0f, 1f)] public float volume = 1f;
    [Range(.5f, 1.5f)] public float pitch = 1f;

    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
        _source.loop = true;
    }

    public void Play()
    {
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }
}
