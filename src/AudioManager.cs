/*
 * At Start, gives every configured menu sound and music track its own AudioSource on a child
 * object. It then plays them by index when the matching setting in DataManager is on. Play calls
 * use the first entry whose index matches and ignore indices with no entry. PlayMusic records the
 * index it played so StopMusic can find that track again. Start must run before any play call,
 * since entries have no source until then.
 */
using UnityEngine;
using UnityEngine.Audio;


public class AudioManager : SingletonMono<AudioManager>
{
    public MenuSound[] sounds;
    public Music[] musics;
    MusicIndex currentMusic;

    void Start()
    {
        int length = sounds.Length;
        for (int i = 0; i < length; i++)
        {
            GameObject temp = new GameObject("sound_" + i);
            temp.transform.SetParent(transform);
            sounds[i].SetSource(temp.AddComponent<AudioSource>());
        }

        length = musics.Length;
        for (int i = 0; i < length; i++)
        {
            var temp = new GameObject("music_" + i);
            temp.transform.SetParent(transform);
            musics[i].SetSource(temp.AddComponent<AudioSource>());
        }
    }

    public void PlaySound( MenuSoundIndex _index )
    {
        // Checked on each call, so turning sound off blocks new plays but does not stop sounds
        // already playing.
        if (!SingletonMono<DataManager>.I.isSoundOn)
        {
            return;
        }
        var length = sounds.Length;

        for(int i = 0; i < length; i++)
        {
            if(sounds[i].soundIndex == _index)
            {
                sounds[i].Play();
                return;
            }
        }
    }

    public void PlayMusic( MusicIndex _index )
    {
        if (!SingletonMono<DataManager>.I.isMusicOn)
        {
            return;
        }

        var length = musics.Length;

        for (int i = 0; i < length; i++)
        {
            if (musics[i].musicIndex == _index)
            {
                musics[i].Play();
                // Set only when a match plays, so StopMusic keeps targeting the previous track if
                // the index had no entry or music was off.
                currentMusic = _index;
                return;
            }
        }
    }

    /// <summary>
    /// Ignores the music setting and stops only the first entry matching the last played index.
    /// </summary>
    public void StopMusic()
    {
        var length = musics.Length;

        for (int i = 0; i < length; i++)
        {
            if (musics[i].musicIndex == currentMusic)
            {
                musics[i].Stop();
                return;
            }
        }
    }
}
