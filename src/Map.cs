using PreviewLabs;

/// <summary>
/// A race map: its unlock price, its lock (kept in the save, the first map unlocked) and the mode
/// chosen for it.
/// </summary>
public class Map
{
    public enum Type { One, Two, Timer, No }

    public int Id;
    public int Price;
    public Type type;

    public Map(int id, int price)
    {
        Id = id;
        Price = price;
    }

    public bool Locked { get { return PlayerPrefs.GetInt("Map" + Id + "Locked", Id == 0 ? 0 : 1) == 1; } set { PlayerPrefs.SetInt("Map" + Id + "Locked", value ? 1 : 0); } }
}
