/// <summary>
/// The game's own clock: 1 while the game runs, 0 while it is paused.
/// </summary>
public class TimeManager {

    public static float scale = 1;
}
