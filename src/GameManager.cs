using UnityEngine;

/// <summary>
/// The game's bridge to the phone: store pages, sharing, the game service's lists, the rewarded
/// video for free coins, and the moments of the game that the phone's side is told of.
/// </summary>
public static class GameManager
{
    const int FreeCoinsAward = 500;

    public static void OpenDownload(string package)
    {
        Phone.Call("OpenDownload", package);
    }

    public static void RateGame()
    {
        OpenDownload(Application.identifier);
    }

    public static void ShareOther()
    {
        Phone.Call("ShareOther");
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        GameService.ReportScore("leaderboard" + board, score);
        GameService.Show("leaderboard" + board);
    }

    public static void ShowAchievementsRequested(int score)
    {
        GameService.ReportScore("achievements", score);
        GameService.Show("achievements");
    }

    /// <summary>
    /// Plays the rewarded video; once it is watched, gives the free coins and shows them on the
    /// screens of the scene.
    /// </summary>
    public static void GetFreeCoins()
    {
        Ads.ads.ShowRewardedVideo(() =>
        {
            if (GameMgr.Instance.freeType == Free.FreeCoins)
            {
                PlayerManager.Instance.AddCoins(FreeCoinsAward);
            }
            if (CarsViewPresenter.Instance != null)
            {
                CarsViewPresenter.Instance.UpdateCoin();
            }
            if (MenuViewPresenter.Instance != null)
            {
                MenuViewPresenter.Instance.UpdateInfo();
            }
            if (MapViewPresenter.Instance != null)
            {
                MapViewPresenter.Instance.UpdateCoins();
            }
        });
    }

    public static void GameStart()
    {
        Phone.Call("GameStart");
    }

    public static void GamePause()
    {
        Phone.Call("GamePause");
    }

    public static void LoadGame()
    {
        Phone.Call("LoadGame");
    }

    public static void ExitMenu()
    {
        Phone.Call("ExitMenu");
    }

    public static void ExitGame()
    {
        Phone.Call("ExitGame");
    }
}
