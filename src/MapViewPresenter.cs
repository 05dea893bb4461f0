/*
 * Drives the map and mode selection screen. It reads map and player data from MapManager and
 * PlayerManager, pushes them into MapView, and handles view events for choosing a map, buying one
 * with coins, picking a mode and starting the game. Choices are written to
 * MapManager.Instance.currentMap, which the loading coroutine later reads to pick the scene. The
 * police flag on GameMgr is cleared each time the panel is shown and set only for mode One.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter,MapView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                {
                    ShowType();
                }
                break;
            case ViewEvent.LoadScene:
                {
                    GameManager.LoadGame();
                    // Police is set here as well as in SelectedType, so a map whose type was
                    // already One still gets it after ShowPanel has cleared the flag.
                    if(MapManager.Instance.currentMap.type == Map.Type.One)
                    {
                        GameMgr.Instance.police = true;
                    }
                    StartCoroutine(Load());
                }
                break;
            case ViewEvent.Back:
                {
                    HidePanel();
                    CarsViewPresenter.Instance.ShowPanel();
                }
                break;
            case ViewEvent.SelectedMap:
                {
                    SelectedMap((int)o);
                }
                break;
            case ViewEvent.SelectedType:
                {
                    SelectedType((int)o);
                }
                break;
            case ViewEvent.Locked:
                {
                    UnLockedMap((int)o);
                }
                break;
            case ViewEvent.FreeCoins:
                {
                    GameManager.GetFreeCoins();
                }
                break;
            case ViewEvent.OpenShop:
                {
                    ShopViewPresenter.Instance.ShowPanel();
                    HidePanel();
                }
                break;
            default:
                break;
        }
        // This sits after the switch, so the click plays for every event, including unknown ones
        // that fall to default.
        SoundManager.Instance.PlayAudio(SoundManager.Instance.Click);
    }

    private void UnLockedMap(int i)
    {
        // GetCoins reports whether the price was paid; only then does the map become current and
        // unlocked, and the view is refreshed with the new lock state and coin total.
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            ViewComponent.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            ViewComponent.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    private void SelectedMap(int i)
    {

        // A locked map only shows a tip; the current map and the background position stay
        // unchanged.
        if (MapManager.Instance.mapList[i].Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
        }
        else
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            ViewComponent.SetMapBgPos(i);
        }
    }

    private void SelectedType(int i)
    {

        ViewComponent.SetMapBg2Pos(i);
        // Indices 0 to 3 map to One, Two, Timer and No; any other index still moves the highlight
        // but leaves the type as it was.
        switch (i)
        {
            case 0:
                {
                    MapManager.Instance.currentMap.type = Map.Type.One;
                    GameMgr.Instance.police = true;
                }
                break;
            case 1:
                {
                    MapManager.Instance.currentMap.type = Map.Type.Two;
                }
                break;
            case 2:
                {
                    MapManager.Instance.currentMap.type = Map.Type.Timer;
                }
                break;
            case 3:
                {
                    MapManager.Instance.currentMap.type = Map.Type.No;
                }
                break;
            default:
                break;
        }
        
    }


    public override void ShowPanel()
    {
        base.ShowPanel();
        UpdateCoins();
        UpdateTickets();
        GameMgr.Instance.police = false;
    }

    public void ShowScene()
    {
        ViewComponent.UpdatePlayCoins(PlayerManager.Instance.player.Coins);

        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            ViewComponent.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            ViewComponent.UpdateTextPrice(i, MapManager.Instance.mapList[i].Price);
        }

        ViewComponent.ShowImgScene();
        // The map's Id is used as a position index, matching the list index that SelectedMap
        // passes to SetMapBgPos, so Ids are expected to equal list positions.
        ViewComponent.SetMapBgPos(MapManager.Instance.currentMap.Id);
    }

    public void ShowType()
    {
        ViewComponent.UpdateTextScore(0, PlayerManager.Instance.player.Score0);
        ViewComponent.UpdateTextScore(1, PlayerManager.Instance.player.Score1);
        ViewComponent.UpdateTextScore(2, PlayerManager.Instance.player.Score2);
        ViewComponent.ShowImgType();
        // The enum is cast back to an int for the highlight, the reverse of the mapping in
        // SelectedType, so it lines up only if the enum values match those indices.
        ViewComponent.SetMapBg2Pos((int)MapManager.Instance.currentMap.type);
    }

    public void UpdateCoins()
    {
        ViewComponent.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
    }


    public void UpdateTickets()
    {
        ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
    }

   private IEnumerator Load()
   {
        // WaitForSeconds counts scaled time. After 0.2 s the loading object appears, and 1 s later
        // the scene named from the map Id loads; for example, Id 2 gives "Play2".
        yield return new WaitForSeconds(0.2f);
        ViewComponent.load.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Play"+MapManager.Instance.currentMap.Id);
    }
}
