/*
 * Starts a race the way a player reaches it from the garage, then checks the race screens. It
 * presses the in-race and pause buttons and calls the status and game-over presenters directly
 * with values. Mount names the object the race camera hangs from, which tells the camera type
 * chosen. Settings set before StartRace must be read at the race's start; settings changed while
 * paused must apply at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTest : GameTest
{
    /// <summary>Map select's start, as a player reaches it from the garage.</summary>
    void StartRace()
    {
        // The first btnNext leaves the garage for map select, the second goes on to type select.
        // wait 2 covers the 0.5 s and then 1 s the load takes.
        Type("btnNext", "btnNext", "btnStart", "wait 2");
    }

    static string Mount
    {
        get { return GameMgr.Instance.carCamera.parent.name; }
    }

    [Fact]
    public void RaceStartsWithTheStoredSettings()
    {
        SetManager.Instance.CameraType = (int)CameraType.Right;
        SetManager.Instance.ControlType = 2;
        SetManager.Instance.UseMirrors = false;
        StartRace();
        Assert.True(GameViewPresenter.Instance.IsShow);
        Assert.True(GameInfoViewPresenter.Instance.IsShow);
        Assert.Equal("Right", Mount);
        // Control type 2 shows controller 2, hides the steering buttons and turns on wheelControl.
        Assert.True(InputSystem.inputSystem.controllers[2].activeSelf);
        Assert.False(Shown("btnLeft"));
        Assert.True(GameMgr.Instance.lineCarControl.wheelControl);
        Assert.False(GameMgr.Instance.lineCarControl.mirrors.activeSelf);
    }

    [Fact]
    public void ControlsSwitchOnAndOff()
    {
        StartRace();
        InputSystem input = InputSystem.inputSystem;
        // Each button toggles: the first press holds the input on, and the second lets it go.
        Type("btnThrottle", "btnBrake", "btnLeft", "btnRight");
        Assert.True(input.throttle && input.brake && input.left && input.right);
        Type("btnThrottle", "btnBrake", "btnLeft", "btnRight");
        Assert.False(input.throttle || input.brake || input.left || input.right);

        Type("btnFull");
        Assert.True(GameMgr.Instance.useFull);
        Assert.True(GameMgr.Instance.lineCarControl.nitro.activeSelf);
        Type("btnFull");
        Assert.False(GameMgr.Instance.lineCarControl.nitro.activeSelf);

        Assert.Contains("sound: horn", Type("btnHorn"));
        // btnCamera moves on from the starting camera, 3 in the pause dropdown, to Left, the same
        // mount pick dropCamera 0 gives.
        Type("btnCamera");
        Assert.Equal("Left", Mount);
        GameViewPresenter.Instance.UpdateFull(0.4f);
        Assert.Equal(0.4f, Program.Find<Image>("imgFull").fillAmount);
    }

    [Fact]
    public void StatusDisplayShowsWhatTheRaceSends()
    {
        StartRace();
        GameInfoViewPresenter info = GameInfoViewPresenter.Instance;
        info.UpdateScore(42);
        info.UpdateCurrentSpeed(88.4f);
        info.UpdateGear(3);
        info.UpdateTime(61);
        info.SetImgColorBgColor(new Color(1, 0, 0));
        info.ShowOrHideHighSpeed(true);
        info.UpdateHighSpeed(2.5f);
        Assert.Equal("42", Text("txtScore"));
        // 88.4 shows as 88, and distance 1.5 shows as 1.50 with two decimals.
        Assert.Equal("88", Text("txtSpeed"));
        Assert.Equal("3", Text("txtGear"));
        Assert.Equal("61", Text("txtTime"));
        Assert.Equal("2.5", Text("txtHighSpeed"));
        Assert.Equal(new Color(1, 0, 0), Program.Find<Image>("imgTimeBg").color);

        info.ShowOrHideHighSpeed(false);
        // Hiding time hides txtTime while distance is still shown.
        info.ShowTimeOrDistance(false);
        info.UpdateDistance(1.5f);
        Assert.False(Shown("txtHighSpeed"));
        Assert.False(Shown("txtTime"));
        Assert.Equal("1.50", Text("txtDistance"));
    }

    [Fact]
    public void PauseStopsTheGameAndChangesTheSettings()
    {
        StartRace();
        GameMgr.Instance.score = 12;
        GameMgr.Instance.miss = 2;
        // GamePause is sent at once. The pause screen shows only after wait 1, with the game
        // stopped at timeScale 0.
        Assert.Contains("phone: GamePause()", Type("btnPause"));
        Assert.False(GameViewPresenter.Instance.IsShow);
        Assert.False(PauseViewPresenter.Instance.IsShow);
        Type("wait 1");
        Assert.Equal("12", Text("txtScore"));
        Assert.Equal("2", Text("txtMiss"));
        Assert.Equal(3, Program.Find<Dropdown>("dropCamera").value);
        Assert.Equal(0, Time.timeScale);

        // Changes made while paused act on the race at once: mirrors hide, the camera moves to
        // Left, and controller 0 replaces wheel control.
        Type("btnSound", "btnMirrors", "pick dropCamera 0", "pick dropControl 0");
        Assert.Equal("Off", Text("txtSound"));
        Assert.Equal("Off", Text("txtMirrors"));
        Assert.False(GameMgr.Instance.lineCarControl.mirrors.activeSelf);
        Assert.Equal("Left", Mount);
        Assert.True(InputSystem.inputSystem.controllers[0].activeSelf);
        Assert.False(GameMgr.Instance.lineCarControl.wheelControl);

        // Only Score0 is set, so the 55 sent shows which score the pause screen reports for this
        // race.
        PlayerManager.Instance.player.Score0 = 55;
        string said = Type("btnRank", "btnLevel", "btnGame1", "btnGetFreeCoins");
        Assert.Contains("game service: score 55 to leaderboard1", said);
        Assert.Contains("game service: score 55 to achievements", said);
        Assert.Contains("phone: OpenDownload(com.racing.simgame)", said);
        Assert.Equal(3500, PlayerManager.Instance.player.Coins);

        Type("btnResume");
        Assert.True(GameViewPresenter.Instance.IsShow);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseRestartsTheRaceOrGoesToTheMenu()
    {
        StartRace();
        GameMgr.Instance.score = 12;
        // Restarting from pause shows an interstitial and goes through the same load, 0.5 s then 1
        // s, back to Play0 with the score reset to 0.
        string said = Type("btnPause", "wait 1", "btnRestart", "wait 0.5");
        Assert.Contains("ads: interstitial", said);
        Assert.True(Shown("imgLoad"));
        Type("wait 1");
        Assert.Equal("Play0", SceneManager.GetActiveScene().name);
        Assert.Equal(0, GameMgr.Instance.score);

        // Menu leaves the race for the garage and tells the phone side ExitMenu.
        Assert.Contains("phone: ExitMenu()", Type("btnPause", "wait 1", "btnMenu"));
        Assert.True(CarsViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void GameOverShowsTheRaceAndItsLinks()
    {
        StartRace();
        // ShowPanel waits a second before the screen appears, whereas Show in the next test shows
        // it at once.
        OverViewPresenter.Instance.ShowPanel();
        Assert.False(OverViewPresenter.Instance.IsShow);
        Type("wait 1");
        Assert.True(OverViewPresenter.Instance.IsShow);
        // No text is checked for the fifth value, 1; distance again shows two decimals.
        OverViewPresenter.Instance.UpdateOverInfo(100, 20, 300, 2.5f, 1, 4.5f);
        Assert.Equal("100", Text("txtScore"));
        Assert.Equal("20", Text("txtCoins"));
        Assert.Equal("300", Text("txtHighScore"));
        Assert.Equal("2.50", Text("txtDistance"));
        Assert.Equal("4.5", Text("txtHighSpeed"));

        // With map type Two set, the score sent is Score1.
        MapManager.Instance.currentMap.type = Map.Type.Two;
        PlayerManager.Instance.player.Score1 = 66;
        string said = Type("btnRank", "btnAchievement", "btnGame1", "btnRate", "btnShare", "btnGetFreeCoins");
        Assert.Contains("game service: score 66 to leaderboard1", said);
        Assert.Contains("game service: score 66 to achievements", said);
        Assert.Contains("phone: OpenDownload(com.racing.simgame)", said);
        Assert.Contains("phone: OpenDownload(com.example.cargame)", said);
        Assert.Contains("phone: ShareOther()", said);
        Assert.Equal(3500, PlayerManager.Instance.player.Coins);

        Assert.Contains("ads: interstitial", Type("btnRestart"));
        Assert.Equal("Play0", SceneManager.GetActiveScene().name);
        Assert.False(OverViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void GameOverShowsAtOnceOnShow()
    {
        StartRace();
        OverViewPresenter.Instance.Show();
        Assert.True(OverViewPresenter.Instance.IsShow);
        // Map type No sends -1 as its score.
        MapManager.Instance.currentMap.type = Map.Type.No;
        Assert.Contains("score -1 to leaderboard1", Type("btnRank"));
    }
}
