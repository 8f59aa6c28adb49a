/// <summary>
/// The menu sound effects; the host gives AudioManager one sound per value.
/// </summary>
public enum MenuSoundIndex
{
    CLICK,
    CHOOSE,
    BACK
}
