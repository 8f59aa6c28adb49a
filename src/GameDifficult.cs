/// <summary>
/// The difficulty levels kept in the save; EASY, being zero, is the default.
/// </summary>
public enum GameDifficult
{
    EASY,
    MEDIUM,
    HARD
}
