/*
 * Drives the game-over panel by routing its button events to restart, rewarded video, leaderboard,
 * achievement, store, rating and share actions, and by forwarding end-of-run statistics to the
 * view. ShowPanel delays the view's display by 0.2 seconds through Invoke. Score picks the stored
 * score that matches the current map's type. PauseViewPresenter also calls Score, so both panels
 * report the same value to leaderboards and achievements.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Restart:
                // The loading overlay is turned on first so it is visible while ReStartGame runs.
                ViewComponent.load.gameObject.SetActive(true);

                GameMgr.Instance.ReStartGame();
                Ads.ads.showAdMobInterstitialOnly();
                break;
            case ViewEvent.FreeCoins:
               WatchVideo();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(Score(), 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(Score());
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.racing.simgame");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }

    public override void ShowPanel()
    {
        // Invoke finds ShowP by its name string, so renaming that method stops the panel from
        // appearing without a compile error; the delay counts scaled time.
        Invoke("ShowP", 0.2f);
    }

    private void ShowP()
    {
        ViewComponent.ShowPanel();
    }
    public void WatchVideo()
    {
        GameManager.GetFreeCoins();
    }

    public void UpdateOverInfo(int score,int coins,int highScore,float dis,float miss,float highspeed)
    {
        ViewComponent.UpdateOverInfo(score,coins,highScore,dis,miss,highspeed);
    }

    public void Show()
    {
        ViewComponent.Show2();
    }

    public int Score()
    {
        // -1 is returned when the current map's type matches none of One, Two or Timer, and
        // callers pass it on unchanged.
        int s = -1;
        switch (MapManager.Instance.currentMap.type)
        {
            case Map.Type.One:
                s = PlayerManager.Instance.player.Score0;
                break;
            case Map.Type.Two:
                s = PlayerManager.Instance.player.Score1;
                break;
            case Map.Type.Timer:
                s = PlayerManager.Instance.player.Score2;
                break;
            default:
                break;
        }
        return s;
    }
}
