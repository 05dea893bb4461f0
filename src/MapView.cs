using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map page (btnMap0.., each locked map under imgLocked0.. with its unlock button and price)
/// and the mode page (btnType0..3 and the best scores). imgMapBg and imgTypeBg are the highlights.
/// </summary>
public class MapView : ViewMono
{
    public Image load;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<MapViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        if (btn.name.StartsWith("btnMap"))
        {
            OnSendMessage(ViewEvent.SelectedMap, int.Parse(btn.name.Substring("btnMap".Length)));
        }
        else if (btn.name.StartsWith("btnLocked"))
        {
            OnSendMessage(ViewEvent.Locked, int.Parse(btn.name.Substring("btnLocked".Length)));
        }
        else if (btn.name.StartsWith("btnType"))
        {
            OnSendMessage(ViewEvent.SelectedType, int.Parse(btn.name.Substring("btnType".Length)));
        }
        switch (btn.name)
        {
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnStart":
                OnSendMessage(ViewEvent.LoadScene, null);
                break;
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
            case "btnGetFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnGetCoins":
                OnSendMessage(ViewEvent.OpenShop, null);
                break;
        }
        return true;
    }

    public void UpdatePlayCoins(int coins)
    {
        TextDict["txtPlayerCoins"].text = coins.ToString();
    }

    public void UpdatePlayerTickets(int tickets)
    {
        TextDict["txtPlayerTickets"].text = tickets.ToString();
    }

    public void UpdateImgLocked(int i, bool locked)
    {
        SetImageState("imgLocked" + i, locked);
    }

    public void UpdateTextPrice(int i, int price)
    {
        TextDict["txtPrice" + i].text = price.ToString();
    }

    public void UpdateTextScore(int i, int score)
    {
        TextDict["txtScore" + i].text = score.ToString();
    }

    public void ShowImgScene()
    {
        SetImageState("imgScene", true);
        SetImageState("imgType", false);
    }

    public void ShowImgType()
    {
        SetImageState("imgScene", false);
        SetImageState("imgType", true);
    }

    public void SetMapBgPos(int i)
    {
        ImgDict["imgMapBg"].transform.localPosition = ButtonDict["btnMap" + i].transform.localPosition;
    }

    public void SetMapBg2Pos(int i)
    {
        ImgDict["imgTypeBg"].transform.localPosition = ButtonDict["btnType" + i].transform.localPosition;
    }
}
