/// <summary>
/// Upgrade costs in coins, by the level the stat is at (0 to 3).
/// </summary>
public static class GameData
{
    public static int[] maxspeed = { 500, 1000, 2000, 4000 };

    public static int[] brake = { 300, 600, 1200, 2400 };

    public static int[] fuel = { 300, 600, 1200, 2400 };

    public static int[] acc = { 400, 800, 1600, 3200 };
}
