/*
 * Runs the main menu. InitPanel puts the game in the HOME state and shows the panel, and Execute
 * maps menu buttons to platform calls or to other panels, each with its own sound. On first show,
 * while GameMgr.menuBack is still false, it opens the car selection panel instead; that panel sets
 * menuBack, so later returns show the menu.
 */
using UnityEngine.UI;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
    protected override void InitPanel()
    {
        base.InitPanel();
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }

    public override void ShowPanel() {
        if (!GameMgr.Instance.menuBack)
        {
            CarsViewPresenter.Instance.ShowPanel();
        }
        else
        {
            UpdateInfo();
            base.ShowPanel();
        }
        // GameManager.GameStart is called on every ShowPanel, in either branch.
        GameManager.GameStart();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Exit:
                GameManager.ExitGame();
                // Invoke calls the private Show method by its name after 0.2 seconds, so renaming
                // Show would stop the share panel from appearing without any compile error.
                base.Invoke("Show", 0.2f);
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.MoreGame:
                ShareViewPresenter.Instance.ShowPanelAndMore();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                CarsViewPresenter.Instance.ShowPanel();
                // Starting play uses the menu_play sound instead of the usual click.
                SoundManager.Instance.PlayAudio("menu_play");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Rank:
                // Sends the highest of the three score slots, just as the car selection screen
                // does for this event.
                int maxscore = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > maxscore)
                {
                    maxscore = PlayerManager.Instance.player.Score1;
                }
                if (PlayerManager.Instance.player.Score2 > maxscore)
                {
                    maxscore = PlayerManager.Instance.player.Score2;
                }
                GameManager.ShowLeaderboardsRequested(maxscore, 1);
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Level:
                int maxscore1 = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > maxscore1)
                {
                    maxscore1 = PlayerManager.Instance.player.Score1;
                }
                if (PlayerManager.Instance.player.Score2 > maxscore1)
                {
                    maxscore1 = PlayerManager.Instance.player.Score2;
                }
                GameManager.ShowAchievementsRequested(maxscore1);
                SoundManager.Instance.PlayAudio("click");
                break;
            // Settings and Shop play no sound, and Shop hides the menu before the shop panel
            // opens.
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowSettings();
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoins();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.example.game1");
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Shop:
                HidePanel();
                ShopViewPresenter.Instance.ShowPanel();
                break;
        }
        
    }

    private void Show()
    {
        ShareViewPresenter.Instance.ShowPanel();
    }

    /// <summary>
    /// Refreshes the coin and ticket labels from the player; ShowPanel calls it before showing the
    /// menu so the numbers are current.
    /// </summary>
    public void UpdateInfo()
    {
        ViewComponent.UpdateInfo(PlayerManager.Instance.player.Coins, PlayerManager.Instance.player.Tickets);
    }

}
