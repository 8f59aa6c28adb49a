/// <summary>
/// Ordered like the mode buttons; ARCADE is another name of NORMAL, the arcade ladder.
/// </summary>
public enum GameMode
{
    NORMAL,
    VERSUS,
    SURVIVAL,
    TRANING,
    ARCADE = NORMAL
}
