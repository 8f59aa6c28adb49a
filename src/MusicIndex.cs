/// <summary>
/// The background tracks; the host gives AudioManager one music clip per value.
/// </summary>
public enum MusicIndex
{
    MAIN,
    ARCADE,
    VERUS
}
