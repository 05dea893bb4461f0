/*
 * Checks that what one run changes survives Restart, which replaces the managers but keeps the
 * save folder. Also checks that the phone side hears each stage of a run: start, loading, pause,
 * leaving the race and exit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTest : GameTest
{
    [Fact]
    public void SecondStartFindsWhatTheFirstLeft()
    {
        PlayerManager.Instance.player.Coins = 20000;
        Type("btnNextCar", "btnBuyCar", "btnUp", "btnUpFuel", "btnBack", "btnColor", "btnColor4", "btnApplyColor", "btnBack");
        Type("btnShowSign", "btnSign0", "btnNext", "btnLocked2", "btnBack", "btnSet", "btnMirrors", "pick dropControl 2", "btnSound");
        Color paint = CarManager.Instance.currentCar.color;

        // Music was turned off before Restart, so the new start plays no BGM0. 11200 is what is
        // left of 20000 after paying for the car, the upgrade, the paint and the map.
        string start = Restart();
        Assert.DoesNotContain("music: BGM0", start);
        Assert.Equal("11200", Text("txtPlayerCoins"));
        Assert.Equal("4", Text("txtPlayerTickets"));
        Type("btnNextCar");
        Assert.Equal("7", Text("txtMaxFuel"));
        Assert.True(Shown("btnColor"));
        Assert.Equal(paint, Program.Find<PlayShare>("Car1(Clone)").bodyMaterial.GetColor("_DiffuseColor"));
        Type("btnShowSign");
        Assert.True(Shown("imgGetSign0"));
        Type("btnSignClose", "btnNext");
        Assert.False(Shown("imgLocked2"));
        Type("btnBack", "btnSet");
        Assert.Equal("Off", Text("txtMirrors"));
        Assert.Equal("Off", Text("txtSound"));
        Assert.Equal(2, Program.Find<Dropdown>("dropControl").value);
    }

    [Fact]
    public void PhoneSideHearsTheMomentsOfTheGame()
    {
        // Restart's own output carries GameStart; the other calls come from loading, pausing,
        // leaving the race and exiting.
        Assert.Contains("phone: GameStart()", Restart());
        Assert.Contains("phone: LoadGame()", Type("btnNext", "btnNext", "btnStart", "wait 2"));
        Assert.Contains("phone: GamePause()", Type("btnPause", "wait 1"));
        Assert.Contains("phone: ExitMenu()", Type("btnMenu"));
        Assert.Contains("phone: ExitGame()", Type("btnBack", "btnExit"));
    }
}
