/*
 * End-of-race screen view: on waking it adds its presenter, sends a ViewEvent for each known
 * button name once the base class has declined the press, and fills the result labels from the
 * numbers it is given. Any other button name sends nothing but still counts as handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverView : ViewMono
{
    public Image load;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<OverViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart, null);
                break;
            case "btnGetFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnAchievement":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
        }
        return true;
    }

    public void UpdateOverInfo(int score, int coins, int highScore, float distance, float miss, float highSpeed)
    {
        TextDict["txtScore"].text = score.ToString();
        TextDict["txtCoins"].text = coins.ToString();
        TextDict["txtHighScore"].text = highScore.ToString();
        // Distance always shows two decimals and top speed one, so 1.5 shows as 1.50 and 120 as
        // 120.0. Miss is a float here but gets no fixed format.
        TextDict["txtDistance"].text = distance.ToString("0.00");
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = highSpeed.ToString("0.0");
    }

    /// <summary>
    /// Shows the panel at once.
    /// </summary>
    public void Show2()
    {
        ShowPanel();
    }
}
