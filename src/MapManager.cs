using System.Collections.Generic;

/// <summary>
/// The race maps, by Id, and the one chosen.
/// </summary>
public class MapManager
{
    static MapManager instance;

    public static MapManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MapManager();
            }
            return instance;
        }
    }

    public List<Map> mapList = new List<Map> { new Map(0, 0), new Map(1, 3000), new Map(2, 6000) };

    public Map currentMap;

    MapManager()
    {
        currentMap = mapList[0];
    }
}
