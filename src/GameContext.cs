using UnityEngine;

/// <summary>
/// The cars' models, by car id.
/// </summary>
public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;

    public PlayShare[] playShare;

    void Awake()
    {
        gameContext = this;
    }
}
