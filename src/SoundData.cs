using UnityEngine;

/// <summary>
/// What a Sound plays and how.
/// </summary>
[System.Serializable]
public class SoundData
{
    public AudioClip clip;
    public bool isLoop;
    [Range(0f, 1f)] public float volume = 1f;
    [Range(.5f, 1.5f)] public float pitch = 1f;
}
