/*
 * Shop screen view: it adds its presenter on waking and turns the back button, when the base class
 * leaves it, into ViewEvent.Back.
 */
using UnityEngine;

public class ShopView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShopViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
        }
        return true;
    }
}
