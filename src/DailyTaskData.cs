/// <summary>
/// Progress of one daily mission today.
/// </summary>
public class DailyTaskData
{
    public int number;
    public bool isClaimed;
}
