/*
 * Drives the menu, exit question, shop, tip, map select and settings screens through their buttons
 * and the wait and pick commands. Each test checks which screen shows, what is printed for the
 * phone side, sounds and the game service, and what the wallet holds. Position compares where a
 * highlight sits with where a button sits, to tell which map or race type is chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTest : GameTest
{
    [Fact]
    public void MenuShowsTheWalletAndOpensEachScreen()
    {
        // Only Score2 is set, so the 90 sent by btnRank shows which score the menu reports.
        PlayerManager.Instance.player.Score2 = 90;
        // A run starts in the garage; btnBack reaches the menu, which shows the new save's 3000
        // coins and 3 tickets.
        Type("btnBack");
        Assert.Equal("3000", Text("txtPlayerCoins"));
        Assert.Equal("3", Text("txtPlayerTickets"));

        Assert.Contains("sound: menu_play", Type("btnNext"));
        Assert.True(CarsViewPresenter.Instance.IsShow);

        Type("btnBack", "btnSet");
        Assert.True(SetViewPresenter.Instance.IsShow);

        string said = Type("btnClose", "btnRank", "btnLevel", "btnRate", "btnShare", "btnGame1", "btnGetFreeCoins");
        Assert.Contains("game service: score 90 to leaderboard1", said);
        Assert.Contains("game service: score 90 to achievements", said);
        Assert.Contains("phone: OpenDownload(com.example.cargame)", said);
        Assert.Contains("phone: ShareOther()", said);
        Assert.Contains("phone: OpenDownload(com.example.game1)", said);
        Assert.Equal("3500", Text("txtPlayerCoins"));
    }

    [Fact]
    public void ExitAsksAMomentLaterAndMoreGamesDoesNot()
    {
        // ExitGame is sent at once, but the question appears only after wait 1.
        Assert.Contains("phone: ExitGame()", Type("btnBack", "btnExit"));
        Assert.False(ShareViewPresenter.Instance.IsShow);
        Type("wait 1");
        Assert.Equal("Exit the game?", Text("txtQuestion"));

        // More games opens the share screen without the exit question.
        Type("btnNo", "btnMore");
        Assert.True(ShareViewPresenter.Instance.IsShow);
        Assert.False(Shown("txtQuestion"));
        string said = Type("btnGame1", "btnGame2", "btnClose");
        Assert.Contains("phone: OpenDownload(com.racing.simgame)", said);
        Assert.Contains("phone: OpenDownload(com.crazy.traffic.racing.game)", said);
        Assert.False(ShareViewPresenter.Instance.IsShow);

        // Reset first, so the check proves that btnYes set it.
        Engine.quit = false;
        Type("btnExit", "wait 1", "btnYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ShopClosesBackToTheScreenItOpenedFrom()
    {
        Type("btnBack", "btnShop");
        Assert.False(MenuViewPresenter.Instance.IsShow);
        Type("btnBack");
        Assert.True(MenuViewPresenter.Instance.IsShow);
        Assert.False(ShopViewPresenter.Instance.IsShow);

        // The shop goes back to whichever screen opened it: here the garage, not map select.
        Type("btnNext", "btnGetCoins", "btnBack");
        Assert.True(CarsViewPresenter.Instance.IsShow);
        Assert.False(MapViewPresenter.Instance.IsShow);

        Type("btnNext", "btnGetCoins");
        Assert.False(MapViewPresenter.Instance.IsShow);
        Type("btnBack");
        Assert.True(MapViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void TipGoesByItself()
    {
        TipViewPresenter.Instance.UpdateTipMessage("Hello");
        Assert.Equal("Hello", Text("txtTip"));
        Type("wait 1");
        // A second message while the first is up keeps the tip showing: it still reads Again 1.5 s
        // later and is gone 1 s after that.
        TipViewPresenter.Instance.UpdateTipMessage("Again");
        Type("wait 1.5");
        Assert.Equal("Again", Text("txtTip"));
        Type("wait 1");
        Assert.False(TipViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void MapSelectUnlocksAndChoosesAMapThenLoadsTheRace()
    {
        Type("btnNext");
        Assert.Equal("3000", Text("txtPrice1"));
        Assert.True(Shown("imgLocked1"));
        Assert.False(Shown("imgLocked0"));
        Assert.Equal(Position("btnMap0"), Position("imgMapBg"));

        // A locked map can't be chosen: a Locked tip shows, and the current map stays 0.
        Assert.Contains("txtTip: Locked", Type("btnMap1"));
        Assert.Equal(0, MapManager.Instance.currentMap.Id);

        // Map 1 costs all 3000 coins, so map 2 then finds none.
        Type("btnLocked1");
        Assert.Equal("0", Text("txtPlayerCoins"));
        Assert.False(Shown("imgLocked1"));
        Assert.False(MapManager.Instance.mapList[1].Locked);
        Assert.Contains("NOT Enough Coins", Type("btnLocked2"));
        Assert.True(MapManager.Instance.mapList[2].Locked);

        Type("btnMap0", "btnMap1");
        Assert.Equal(Position("btnMap1"), Position("imgMapBg"));

        PlayerManager.Instance.player.Score1 = 77;
        Type("btnNext");
        Assert.Equal("77", Text("txtScore1"));
        Assert.Equal(Position("btnType0"), Position("imgTypeBg"));
        Type("btnType2");
        Assert.Equal(Position("btnType2"), Position("imgTypeBg"));
        Assert.Equal(Map.Type.Timer, MapManager.Instance.currentMap.type);

        // LoadGame is sent within 0.5 s; a further second later, map 1's scene Play1 is active, as
        // map 0 gives Play0 in RaceTest.
        Assert.Contains("phone: LoadGame()", Type("btnStart", "wait 0.5"));
        Assert.True(Shown("imgLoad"));
        Type("wait 1");
        Assert.Equal("Play1", SceneManager.GetActiveScene().name);
        Assert.True(GameViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void MapSelectGoesBackAndGetsCoins()
    {
        Type("btnNext", "btnGetFreeCoins");
        Assert.Equal("3500", Text("txtPlayerCoins"));
        Type("btnBack");
        Assert.False(MapViewPresenter.Instance.IsShow);
        Assert.True(CarsViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void SettingsAreStoredAndShownAgainOnTheNextStart()
    {
        Type("btnSet");
        Assert.Equal("On", Text("txtSound"));
        // Sound off stops the music and silences button sounds, so btnRank prints no sound line.
        Assert.Contains("music: stopped", Type("btnSound"));
        Assert.Equal("Off", Text("txtSound"));
        Assert.DoesNotContain("sound:", Type("btnRank"));
        Assert.Contains("music: BGM0", Type("btnSound"));
        Assert.Equal("On", Text("txtSound"));

        // The Dropdown setter fires onValueChanged only on a change, so a pick equal to the
        // current value stores nothing new.
        Type("btnMirrors", "pick dropCamera 2", "pick dropControl 0", "pick musicSlider 0.3");
        Assert.Equal(0.3f, SoundManager.Instance.musicAudioCSource.volume);
        Type("btnClose");
        Assert.False(SetViewPresenter.Instance.IsShow);

        // Restart keeps the save folder, so these values come back from storage.
        Restart();
        Type("btnSet");
        Assert.Equal("Off", Text("txtMirrors"));
        Assert.Equal(2, Program.Find<UnityEngine.UI.Dropdown>("dropCamera").value);
        Assert.Equal(0, Program.Find<UnityEngine.UI.Dropdown>("dropControl").value);
    }

    static Vector3 Position(string name)
    {
        return Program.Find<Component>(name).transform.localPosition;
    }
}
