/*
 * Menu screen view: on waking it adds its presenter component, turns each menu button press,
 * matched by the button object's name, into a ViewEvent sent through OnSendMessage, and writes the
 * player's coin and ticket counts into its labels when asked. A press goes to the base class
 * first, and only one the base leaves unhandled reaches the name switch here.
 */
using UnityEngine;

public class MenuView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<MenuViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnExit":
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case "btnMore":
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Level, null);
                break;
            case "btnSet":
                OnSendMessage(ViewEvent.Set, null);
                break;
            case "btnGetFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnShop":
                OnSendMessage(ViewEvent.Shop, null);
                break;
        }
        // Unmatched names also reach this line, so this override reports true for every button it
        // is given.
        return true;
    }

    public void UpdateInfo(int coins, int tickets)
    {
        TextDict["txtPlayerCoins"].text = coins.ToString();
        TextDict["txtPlayerTickets"].text = tickets.ToString();
    }
}
