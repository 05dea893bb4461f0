/*
 * Drives the garage by pressing its buttons by name, then checks the coins, tickets, car stats,
 * paint and sign-in state the game keeps. Each test starts on a new save with 3000 coins and 3
 * tickets, so the sums below count from those. Player reads the live player object, so a test can
 * set coins, scores or the last sign-in time directly before it presses anything.
 */
using System;
using PreviewLabs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTest : GameTest
{
    /// <summary>
    /// Read on each use, because Restart in GameTest clears the managers, and a reference kept from
    /// before would belong to the previous run.
    /// </summary>
    static Player Player
    {
        get { return PlayerManager.Instance.player; }
    }

    [Fact]
    public void BrowsesTheCarsRoundTheList()
    {
        // Car1 follows the starting car and is locked, so the buy button shows and btnNext, the
        // way on to map select, is disabled.
        Type("btnNextCar");
        Assert.True(Shown("Car1(Clone)"));
        Assert.Equal("160", Text("txtMaxSpeed"));
        Assert.Equal("2000", Text("txtCarCoin"));
        Assert.Equal(12 / 21f, Program.Find<Image>("imgBrake").fillAmount);
        Assert.True(Shown("btnBuyCar"));
        Assert.False(Program.Find<Button>("btnNext").interactable);

        // Two steps back from Car1 pass Car0 and wrap round to Car3, priced 10000.
        Type("btnPreCar", "btnPreCar");
        Assert.True(Shown("Car3(Clone)"));
        Assert.False(Shown("Car1(Clone)"));
        Assert.Equal("10000", Text("txtCarCoin"));
    }

    [Fact]
    public void BuysALockedCarWithEnoughCoinsElseOpensTheShop()
    {
        // 3000 coins less Car1's price of 2000 leave 1000; a bought car can be painted, so
        // btnColor appears.
        Assert.Contains("Unlock Success", Type("btnNextCar", "btnBuyCar"));
        Assert.Equal(1000, Player.Coins);
        Assert.False(CarManager.Instance.carList[1].Locked);
        Assert.True(Shown("btnColor"));

        // Car2 costs more than the 1000 left, so nothing is spent, it stays locked, and the shop
        // opens instead.
        Assert.Contains("NOT Enough Coins", Type("btnNextCar", "btnBuyCar"));
        Assert.Equal(1000, Player.Coins);
        Assert.True(CarManager.Instance.carList[2].Locked);
        Assert.True(ShopViewPresenter.Instance.IsShow);
    }

    [Fact]
    public void PaintsAPreviewAndKeepsOnlyTheAppliedColour()
    {
        Material body = Program.Find<PlayShare>("Car0(Clone)").bodyMaterial;
        Type("btnColor", "btnColor3");
        Color swatch = Program.Find<Image>("btnColor3").color;
        Assert.Equal(swatch, body.GetColor("_DiffuseColor"));
        Assert.True(Program.Find<Button>("btnApplyColor").interactable);

        Type("btnApplyColor");
        // Applying costs 500 of the 3000 and stores the colour in PlayerPrefs under the key
        // Rookie.
        Assert.Equal(2500, Player.Coins);
        Assert.Equal(swatch, PlayerPrefs.GetColor("Rookie", Color.white));

        // A pick closed without applying is undone: the body returns to the applied swatch, and
        // the garage buttons come back.
        Type("btnColor5", "btnColorClose");
        Assert.Equal(swatch, body.GetColor("_DiffuseColor"));
        Assert.True(Shown("btnNext"));
        Assert.True(Shown("btnColor"));

        Type("btnColor", "btnColor7", "btnBack");
        Assert.Equal(swatch, body.GetColor("_DiffuseColor"));
        Assert.True(Shown("imgCarInfo"));
    }

    [Fact]
    public void UpgradesEachStatForItsCost()
    {
        // One step of each stat from 3000 costs speed 500, brake 300, fuel 300 and acceleration
        // 400, leaving 1500.
        Type("btnUp", "btnUpSpeed", "btnUpBrake", "btnUpFuel", "btnUpAcc");
        Assert.Equal(3000 - 500 - 300 - 300 - 400, Player.Coins);
        Assert.Equal("2", Text("txtLevelSpeed"));
        Assert.Equal("160", Text("txtCurrentSpeed"));
        Assert.Equal("170", Text("txtNextSpeed"));
        Assert.Equal("1000", Text("txtSpeedUpCoins"));
        Assert.Equal("11", Text("txtCurrentBrake"));
        Assert.Equal("6", Text("txtCurrentFuel"));
        Assert.Equal("5", Text("txtCurrentAcc"));
        Assert.Equal("800", Text("txtAccUpCoins"));

        Type("btnBack");
        Assert.False(Shown("imgUp"));
        Assert.True(Shown("btnNext"));
    }

    [Fact]
    public void UpgradesStopAtTheTopLevelAndWithoutCoins()
    {
        // 3500 pays exactly the first three speed steps (500, 1000, 2000), bringing SpeedLevel to
        // 3. The fourth press finds 0 coins and reports NOT Enough Coins.
        Player.Coins = 500 + 1000 + 2000;
        string said = Type("btnUp", "btnUpSpeed", "btnUpSpeed", "btnUpSpeed", "btnUpSpeed");
        Assert.Contains("NOT Enough Coins", said);
        Assert.Equal(3, CarManager.Instance.currentCar.SpeedLevel);
        Assert.Equal(0, Player.Coins);

        // 4000 pays the step to SpeedLevel 4, the top. The next press says Highest Level and
        // spends nothing, and both texts then read Max.
        Player.Coins = 4000;
        Assert.Contains("Highest Level", Type("btnUpSpeed", "btnUpSpeed"));
        Assert.Equal(4, CarManager.Instance.currentCar.SpeedLevel);
        Assert.Equal(0, Player.Coins);
        Assert.Equal("Max", Text("txtCurrentSpeed"));
        Assert.Equal("Max", Text("txtSpeedUpCoins"));
    }

    [Fact]
    public void SignsInForTheFirstDayAndCountsDownToTheNext()
    {
        Type("btnShowSign");
        Assert.True(Shown("btnSign0"));
        Assert.False(Shown("txtSign0"));

        Type("btnSign0");
        Assert.Equal(4, Player.Tickets);
        Assert.Equal(1, Player.SignDay);
        Assert.False(Shown("imgSign"));

        Type("btnShowSign");
        Assert.True(Shown("imgGetSign0"));
        Assert.False(Shown("btnSign1"));
        // Either value is accepted, because a second may tick between signing and reading the
        // text.
        string first = Text("txtSign1");
        Assert.Contains(first, new[] { "24:00:00", "23:59:59" });
        Assert.StartsWith("4", Text("txtSign2"));
        Type("wait 3");
        Assert.NotEqual(first, Text("txtSign1"));
        Assert.StartsWith("23:59:5", Text("txtSign1"));
    }

    [Fact]
    public void CountsDownFromTheLastSignIn()
    {
        // Day 2 falls due 24 hours after the last sign-in, so a sign-in an hour ago leaves
        // 23:00:00, or 22:59:59 if a second ticks.
        Player.SignDay = 2;
        SignedAt(DateTime.Now.AddHours(-1));
        Type("btnShowSign");
        Assert.Contains(Text("txtSign2"), new[] { "23:00:00", "22:59:59" });
        Assert.True(Shown("imgGetSign1"));
        Assert.False(Shown("btnSign2"));

        // Yesterday, later in this same hour: under an hour is left.
        DateTime yesterday = DateTime.Now.AddDays(-1);
        SignedAt(new DateTime(yesterday.Year, yesterday.Month, yesterday.Day, yesterday.Hour, 59, 59));
        Type("btnSignClose", "btnShowSign");
        Assert.StartsWith("00:", Text("txtSign2"));
    }

    /// <summary>
    /// Writes the time into the player's last sign-in fields part by part; anything under a second
    /// is dropped.
    /// </summary>
    static void SignedAt(DateTime last)
    {
        Player.Year = last.Year;
        Player.Month = last.Month;
        Player.Day = last.Day;
        Player.Hour = last.Hour;
        Player.Minute = last.Minute;
        Player.Second = last.Second;
    }

    [Fact]
    public void PaysEachDaysRewardOnceADayHasPassed()
    {
        // Rewards indexed by day. Day 0 is covered by the first-day test; day 3, for example, pays
        // 7000 coins and 2 tickets.
        int[] coins = { 0, 2000, 5000, 7000, 2000, 5000, 10000 };
        int[] tickets = { 1, 1, 1, 2, 0, 0, 0 };
        for (int day = 1; day < 7; day++)
        {
            Player.SignDay = day;
            // A year long past makes the next sign-in due whatever the clock says.
            Player.Year = 2000;
            int before = Player.Coins, ticketsBefore = Player.Tickets;
            Type("btnShowSign", "btnSign" + day);
            Assert.Equal(before + coins[day], Player.Coins);
            Assert.Equal(ticketsBefore + tickets[day], Player.Tickets);
            Assert.Equal(Player.Coins.ToString(), Text("txtPlayerCoins"));
        }
    }

    [Fact]
    public void DrawsABonusForATicket()
    {
        // Two presses of start spend only one ticket, 3 to 2. After wait 2, the prize in txtBonus
        // is added to the 3000 coins.
        Type("btnBonus", "btnBonusStart", "btnBonusStart");
        Assert.Equal(2, Player.Tickets);
        Assert.Equal("2", Text("txtTickets"));
        Type("wait 2");
        Assert.Equal(3000 + int.Parse(Text("txtBonus")), Player.Coins);
        Assert.Equal(Player.Coins.ToString(), Text("txtPlayerCoins"));

        // With no tickets, start pays nothing more, so coins still equal 3000 plus the same prize.
        Player.Tickets = 0;
        Type("btnBonusStart", "wait 2");
        Assert.Equal(3000 + int.Parse(Text("txtBonus")), Player.Coins);
        Type("btnBack");
        Assert.False(Shown("imgBonus"));
        Assert.True(Shown("CarPos"));
    }

    [Fact]
    public void LinksReachThePhoneAndTheOtherScreens()
    {
        // Three different scores let the output show which one the garage sends: 300.
        Player.Score0 = 120;
        Player.Score1 = 300;
        Player.Score2 = 90;
        string said = Type("btnRank", "btnLevel", "btnTG", "btnRate", "btnShare", "btnGetFreeCoins");
        Assert.Contains("game service: score 300 to leaderboard1", said);
        Assert.Contains("game service: score 300 to achievements", said);
        Assert.Contains("phone: OpenDownload(com.example.game2)", said);
        Assert.Contains("phone: OpenDownload(com.example.cargame)", said);
        Assert.Contains("phone: ShareOther()", said);
        Assert.Contains("ads: rewarded video watched", said);
        // Only btnGetFreeCoins touches the wallet here: 3000 plus 500.
        Assert.Equal("3500", Text("txtPlayerCoins"));

        Assert.Contains("[ShopView]", Type("btnGetCoins"));
        Assert.Contains("[ShopView]", Type("btnBack", "btnGetTicket"));
        Assert.Contains("[SetView]", Type("btnBack", "btnSet"));
        // btnClose leaves settings for the garage, whose btnNext opens map select; two backs then
        // reach the menu.
        Assert.Contains("[MapView]", Type("btnClose", "btnNext"));
        Assert.Contains("[MenuView]", Type("btnBack", "btnBack"));
    }
}
