/// <summary>
/// Holds the player and spends or adds coins and tickets.
/// </summary>
public class PlayerManager
{
    static PlayerManager instance;

    public static PlayerManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerManager();
            }
            return instance;
        }
    }

    public Player player = new Player();

    /// <summary>
    /// Takes n coins when there are enough; otherwise takes nothing and returns false.
    /// </summary>
    public bool GetCoins(int n)
    {
        if (player.Coins < n)
        {
            return false;
        }
        player.Coins -= n;
        return true;
    }

    public bool GetTickets(int n)
    {
        if (player.Tickets < n)
        {
            return false;
        }
        player.Tickets -= n;
        return true;
    }

    public void AddCoins(int n)
    {
        player.Coins += n;
    }

    public void AddTickets(int n)
    {
        player.Tickets += n;
    }
}
