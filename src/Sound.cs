/*
 * Wraps an AudioSource with swappable SoundData that holds clip, loop, volume and pitch. The
 * constructor only stores the data, so SetSource must be called before any method that uses the
 * source. SetSoundData changes clip and loop right away but leaves volume and pitch until the next
 * Play.
 */
using UnityEngine;
using DG.Tweening;

public class Sound
{
    public SoundData soundData; 
    AudioSource source;
    public Sound( SoundData _data)
    {
        soundData = _data;
    }

    public void SetSoundData(SoundData _data)
    {
        soundData = _data;
        source.clip = soundData.clip;
        source.loop = soundData.isLoop;
    }

    public void SetSource( AudioSource _source)
    {
        source = _source;
        source.clip = soundData.clip;
        source.loop = soundData.isLoop;
    }

    public void Play()
    {
        // Kills any running fade from StopSmooth first, so that fade cannot silence or stop the
        // sound just started. Volume is then restored from the data.
        source.DOKill();

        source.volume = soundData.volume;
        source.pitch = soundData.pitch;
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }

    public void StopSmooth()
    {
        // Fades to silence over 0.4 seconds, then stops. Volume stays at 0 until the next Play
        // resets it.
        source.DOFade(0, 0.4f).OnComplete(() => { source.Stop(); } );
    }

    public void Pause()
    {
        source.Pause();
    }

    public void Resume()
    {
        source.UnPause();
    }
}
