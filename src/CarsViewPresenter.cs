/*
 * Drives the car selection screen. ShowPanel sets the game state, shows the player's current car
 * in its stored body color and refreshes the coin and ticket labels. Execute then routes each
 * button event from CarsView to a handler and plays a click. The handlers read and change shared
 * singletons (CarManager's current car and color, PlayerManager's player totals) and report back
 * through ViewComponent and tip messages. Daily sign-in rewards keep a saved timestamp on the
 * player, which CheckTime compares against the clock.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    /// <summary>
    /// PlayShare component on the car model now on screen. It stays null until ShowCar first runs,
    /// and each time the shown car changes ShowCar replaces it; color events write to its
    /// bodyMaterial.
    /// </summary>
    private PlayShare playShare;
    public int carid;

    protected override void InitPanel()
    {
        base.InitPanel();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        UpdateTickets();

        // Music starts only when the BGM source is idle, so reopening this panel does not restart
        // a track already playing.
        if (SoundManager.Instance != null)
        {
            if (!SoundManager.Instance.musicAudioCSource.isPlaying)
            {
                SoundManager.Instance.PlayBGM("BGM0");
            }
        }
        // Once this is set, MenuViewPresenter.ShowPanel shows the menu itself instead of jumping
        // straight to this panel.
        GameMgr.Instance.menuBack = true;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                MenuViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Next:
                MapViewPresenter.Instance.ShowPanel();
                MapViewPresenter.Instance.ShowScene();
                break;
            case ViewEvent.PreCar:
                ShowPreCar();
                break;
            case ViewEvent.NextCar:
                ShowNextCar();
                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoins();
                break;
            case ViewEvent.ColorRest:
                ShowCarColor();
                break;
            case ViewEvent.ShowColor:
                ShowColorPanel();
                break;
            // Preview only: the color goes onto the material and into currentColor, but the car's
            // stored color stays unchanged until ApplyColor succeeds, and ColorRest puts the
            // stored color back.
            case ViewEvent.ChangeColor:
                // o must hold a boxed Color, or the cast throws InvalidCastException.
                Color color = (Color)o;
                playShare.bodyMaterial.SetColor("_DiffuseColor", color);
                CarManager.Instance.currentColor = color;
                break;
            case ViewEvent.ApplyColor:
                ApplyColor();
                break;
            case ViewEvent.Upgrade:
                // o must hold a boxed int; Upgrade acts only on 0 to 3.
                Upgrade((int)o);
                break;
            case ViewEvent.Bonus:
                BonusStart();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rank:
                // The leaderboard and achievement requests both use the highest of the three score
                // slots; for scores 120, 340 and 200 the value sent is 340.
                int maxscore = PlayerManager.Instance.player.Score0;
                if(PlayerManager.Instance.player.Score1 > maxscore)
                {
                    maxscore = PlayerManager.Instance.player.Score1;
                }
                if (PlayerManager.Instance.player.Score2 > maxscore)
                {
                    maxscore = PlayerManager.Instance.player.Score2;
                }
                GameManager.ShowLeaderboardsRequested(maxscore, 1);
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
                break;
            case ViewEvent.OpenShop:
                ShopViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowSettings();
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.example.game2");
                break;
            case ViewEvent.ShowSign:
                ShowSign();
                break;
            case ViewEvent.Sign:
                GetSignAward((int)o);
                break;
        }
        // This sits after the switch, so every event plays the click sound, whether a case handled
        // it or not.
        SoundManager.Instance.PlayAudio("click");
    }

    public void ShowCurrCar()
    {
        ShowCar(CarManager.Instance.currentCar.id,CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    private void ShowNextCar()
    {
        // C# evaluates arguments left to right, so GetNextCar runs before currentCar is read for
        // the info argument; the same holds for GetPreCar below.
        ShowCar(CarManager.Instance.GetNextCar().id,CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }
    private void ShowPreCar()
    {
        ShowCar(CarManager.Instance.GetPreCar().id,CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    /// <summary>
    /// The view shows the car for id first, and only then is CurrCarObj read, so playShare and the
    /// color are applied to the newly shown model and not the previous one.
    /// </summary>
    private void ShowCar(int id,Car carInfo)
    {
        ViewComponent.ShowCar(id);
        playShare = ViewComponent.CurrCarObj.GetComponent<PlayShare>();
        ShowCarColor();
        ViewComponent.UpdateInfo(carInfo);
    }

    /// <summary>
    /// Puts the car's stored color back on the material and aligns currentColor with it, which
    /// drops any preview from ChangeColor that was never applied.
    /// </summary>
    public void ShowCarColor()
    {
        playShare.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    public void UpdateTickets()
    {
        ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
    }

    private void UpdateCurrLock()
    {
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }

    private void BuyCar()
    {
        // Example: with 3000 coins and a price of 5000, the tip shows and the shop opens with no
        // change; with exactly 5000, the car unlocks and coins drop to 0.
        if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price)
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
            ShopViewPresenter.Instance.ShowPanel();
            return;
        }

        CarManager.Instance.currentCar.Locked = false;
        UpdateCurrLock();
        PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
        UpdateCoin();
        TipViewPresenter.Instance.UpdateTipMessage("Unlock Success");
    }

    private void ShowColorPanel()
    {
        // A locked car cannot be recolored, so the color panel opens only for unlocked cars.
        if (CarManager.Instance.currentCar.Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
        }
        else
        {
            ViewComponent.OnBtnShowColor();
        }
    }

    private void Upgrade(int i)
    {
        // 0 is speed, 1 brake, 2 fuel and 3 acceleration; any other value does nothing.
        switch(i)
        {
            case 0:
                UpSpeed();
                break;
            case 1:
                UpBrake();
                break;
            case 2:
                UpFuel();
                break;
            case 3:
                UpAcc();
                break;
        }
    }

    /// <summary>
    /// Each of the four upgrade methods follows the same steps. A locked car is refused, then level
    /// 4 is refused as the top, then the price is read from a GameData array at the current level,
    /// so levels 0 to 3 use entries 0 to 3. At SpeedLevel 2 the price is maxspeed[2], and success
    /// raises the level to 3.
    /// </summary>
    private void UpSpeed()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.SpeedLevel == 4)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        // The level rises and the labels refresh only when GetCoins returns true; on false only
        // the tip changes.
        if (PlayerManager.Instance.GetCoins(GameData.maxspeed[CarManager.Instance.currentCar.SpeedLevel]))
        {
            CarManager.Instance.currentCar.SpeedLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// Same steps as UpSpeed, with the price taken from GameData.brake.
    /// </summary>
    private void UpBrake()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.BrakeLevel == 4)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.brake[CarManager.Instance.currentCar.BrakeLevel]))
        {
            CarManager.Instance.currentCar.BrakeLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// Same steps as UpSpeed, with the price taken from GameData.fuel.
    /// </summary>
    private void UpFuel()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.FuelLevel == 4)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.fuel[CarManager.Instance.currentCar.FuelLevel]))
        {
            CarManager.Instance.currentCar.FuelLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// Same steps as UpSpeed, with the price taken from GameData.acc.
    /// </summary>
    private void UpAcc()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.AccLevel == 4)
        {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.acc[CarManager.Instance.currentCar.AccLevel]))
        {
            CarManager.Instance.currentCar.AccLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// A flat 500 coins pays for the preview color. On success it is saved in player prefs under
    /// the car's name and copied to the car, so ShowCarColor and later visits show it.
    /// </summary>
    public void ApplyColor()
    {
        if(PlayerManager.Instance.GetCoins(500))
        {
            PreviewLabs.PlayerPrefs.SetColor(CarManager.Instance.currentCar.name, CarManager.Instance.currentColor);
            UpdateCoin();
            CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
            TipViewPresenter.Instance.UpdateTipMessage("Success");
        }
        else
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    public void BonusStart()
    {
        // IsOK runs first, so a ticket is taken only when the draw can start.
        if(ViewComponent.bonus.IsOK&&PlayerManager.Instance.GetTickets(1))
        {
            ViewComponent.bonus.StartBonusGame();
            UpdateTickets();
        }
    }

    public void BonusBack()
    {
        if (PlayerManager.Instance.GetTickets(1) && ViewComponent.bonus.IsOK)
        {
        }
    }

    /// <summary>
    /// Stores the current local time field by field on the player; ShowSign and CheckTime read
    /// these fields back as the moment of the last sign-in.
    /// </summary>
    public void UpdateSignTime()
    {
        DateTime dt = DateTime.Now;
        PlayerManager.Instance.player.Year = dt.Year;
        PlayerManager.Instance.player.Month = dt.Month;
        PlayerManager.Instance.player.Day = dt.Day;
        PlayerManager.Instance.player.Hour = dt.Hour;
        PlayerManager.Instance.player.Minute = dt.Minute;
        PlayerManager.Instance.player.Second = dt.Second;
    }

    /// <summary>
    /// SignDay rises and the timestamp moves to now before the reward is given, so the view shows
    /// the new count.
    /// </summary>
    public void GetSignAward(int day)
    {
        PlayerManager.Instance.player.SignDay++;
        UpdateSignTime();
        // CheckTime runs right after UpdateSignTime stored the current time, so year, month and
        // day match and the view normally gets false.
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), DateTime.Now);
        // day picks the reward from a seven-case table and is separate from SignDay. For example,
        // 3 gives 2 tickets and 7000 coins; a value outside 0 to 6 gives nothing, though SignDay
        // has still risen.
        switch(day)
        {
            case 0:
                PlayerManager.Instance.AddTickets(1);
                break;
            case 1:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(2000);
                // This calls back into the singleton instance of this same class to refresh the
                // coin label.
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 2:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(5000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 3:
                PlayerManager.Instance.AddTickets(2);
                PlayerManager.Instance.AddCoins(7000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 4:
                PlayerManager.Instance.AddCoins(2000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 5:
                PlayerManager.Instance.AddCoins(5000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 6:
                PlayerManager.Instance.AddCoins(10000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
        }
        // Runs once after the switch, so the ticket label is refreshed whichever reward was given.
        UpdateTickets();
    }

    public void ShowSign()
    {
        GameMgr.Instance.isShowSign = true;
        // Rebuilds the last sign-in moment from the saved fields. DateTime's constructor throws
        // ArgumentOutOfRangeException when they do not form a valid date, such as month 0.
        DateTime dt = new DateTime(PlayerManager.Instance.player.Year, PlayerManager.Instance.player.Month, PlayerManager.Instance.player.Day, PlayerManager.Instance.player.Hour, PlayerManager.Instance.player.Minute, PlayerManager.Instance.player.Second);
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay,CheckTime(), dt);
        // The view gets the saved moment and whether a claim is open, then starts its own timer to
        // keep the sign display current.
        ViewComponent.StartUpdateSignTime();
    }

    /// <summary>
    /// Returns true when the current year or month is greater than the saved one. When only the day
    /// is greater, it is true once the time of day has passed the saved hour, minute and second; on
    /// the same day it is false.
    /// </summary>
    public bool CheckTime()
    {
        DateTime dt = DateTime.Now;
        if (dt.Year > PlayerManager.Instance.player.Year)
        {
            return true;
        }
        else if (dt.Month > PlayerManager.Instance.player.Month)
        {
            return true;
        }
        else if (dt.Day > PlayerManager.Instance.player.Day)
        {
            int nowHour, savedHoursLeft;
            nowHour = dt.Hour;
            // nowHour + savedHoursLeft exceeds 24 exactly when the current hour is later than the
            // saved hour. Saved at 20:30 on day 5: on day 6 at 21:00, 21 + 4 = 25 gives true; at
            // 19:00, 19 + 4 = 23 gives false; at 20:xx, the sum equals 24 and minutes, then
            // seconds, decide.
            savedHoursLeft = 24 - PlayerManager.Instance.player.Hour;
            if (nowHour + savedHoursLeft > 24)
            {
                return true;
            }
            else if (nowHour + savedHoursLeft == 24)
            {
                if (dt.Minute > PlayerManager.Instance.player.Minute)
                {
                    return true;
                }
                else if (dt.Minute == PlayerManager.Instance.player.Minute)
                {
                    if (dt.Second > PlayerManager.Instance.player.Second)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
