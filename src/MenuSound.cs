/*
 * Pairs a menu sound index with its clip and playback settings. AudioManager supplies the source
 * through SetSource, which must happen before Play. Volume and pitch are applied on every Play, so
 * inspector changes take effect on the next play.
 */
using UnityEngine;

[System.Serializable]
public class MenuSound 
{
    public MenuSoundIndex soundIndex;
    public AudioClip clip;
   AudioSource source;
    [Range(0f, 1f)] public float volume = 0.7f;
    [Range(.5f, 1.5f)] public float pitch = 1f;

    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
    }

    public void Play()
    {
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
    }
}
