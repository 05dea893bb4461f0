using PreviewLabs;

/// <summary>
/// The player's coins, tickets, best scores and daily sign-in, each kept in the save.
/// </summary>
public class Player
{
    public int Coins { get { return PlayerPrefs.GetInt("Coins", 3000); } set { PlayerPrefs.SetInt("Coins", value); } }

    public int Tickets { get { return PlayerPrefs.GetInt("Tickets", 3); } set { PlayerPrefs.SetInt("Tickets", value); } }

    public int Score0 { get { return PlayerPrefs.GetInt("Score0", 0); } set { PlayerPrefs.SetInt("Score0", value); } }

    public int Score1 { get { return PlayerPrefs.GetInt("Score1", 0); } set { PlayerPrefs.SetInt("Score1", value); } }

    public int Score2 { get { return PlayerPrefs.GetInt("Score2", 0); } set { PlayerPrefs.SetInt("Score2", value); } }

    // The last sign-in, field by field; it starts as a valid date long past.
    public int Year { get { return PlayerPrefs.GetInt("Year", 2000); } set { PlayerPrefs.SetInt("Year", value); } }

    public int Month { get { return PlayerPrefs.GetInt("Month", 1); } set { PlayerPrefs.SetInt("Month", value); } }

    public int Day { get { return PlayerPrefs.GetInt("Day", 1); } set { PlayerPrefs.SetInt("Day", value); } }

    public int Hour { get { return PlayerPrefs.GetInt("Hour", 0); } set { PlayerPrefs.SetInt("Hour", value); } }

    public int Minute { get { return PlayerPrefs.GetInt("Minute", 0); } set { PlayerPrefs.SetInt("Minute", value); } }

    public int Second { get { return PlayerPrefs.GetInt("Second", 0); } set { PlayerPrefs.SetInt("Second", value); } }

    public int SignDay { get { return PlayerPrefs.GetInt("SignDay", 0); } set { PlayerPrefs.SetInt("SignDay", value); } }
}
