/// <summary>
/// What a screen is opened with; screens that need values use a subclass.
/// </summary>
public class ViewParams
{
}
