/// <summary>
/// Flags shared by the driving level's scripts: GameControl sets them when a control scheme is
/// chosen, and TimeerScript runs the countdown while starttime is set.
/// </summary>
public class Constants
{
	public static bool starttime;
	public static bool tiltcontrol;
}
