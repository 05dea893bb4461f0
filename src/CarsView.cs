/*
 * Drives a car garage screen: button clicks are matched by GameObject name and passed on as
 * ViewEvent messages through OnSendMessage, while public methods such as ShowCar, UpdateInfo and
 * ShowSign redraw the screen from outside. Awake attaches a CarsViewPresenter to the same object.
 * Start caches the resting positions of several panels, and the Lock setter, ShowPanel,
 * OnBtnShowUp and the Back handler animate to and from those positions. The upgrade, colour, bonus
 * and sign-in panels each hide the car stage or the navigation buttons, and Back closes them one
 * at a time. The sign-in countdown lives in h, m, s and dayNum; CalculateTime fills these fields
 * and the UpdateSignTime coroutine ticks them down once a second.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class CarsView : ViewMono
{
    /// <summary>
    /// Button names compared with the clicked object's name in HandButton; they are const so they
    /// can serve as case labels.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnNext = "btnNext";
    public const string btnNextCar = "btnNextCar";
    public const string btnPreCar = "btnPreCar";
    public const string btnBuyCar = "btnBuyCar";
    public const string btnColorClose = "btnColorClose";
    public const string btnUpSpeed = "btnUpSpeed";
    public const string btnUpBrake = "btnUpBrake";
    public const string btnUpFuel = "btnUpFuel";
    public const string btnUpAcc = "btnUpAcc";
    public const string btnColor = "btnColor";
    public const string btnUp = "btnUp";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnTG = "btnTG";
    public const string btnBonus = "btnBonus";
    public const string btnBonusStart = "btnBonusStart";
    public const string btnBonusBack = "btnBonusBack";
    public const string btnColor1 = "btnColor1";
    public const string btnColor2 = "btnColor2";
    public const string btnColor3 = "btnColor3";
    public const string btnColor4 = "btnColor4";
    public const string btnColor5 = "btnColor5";
    public const string btnColor6 = "btnColor6";
    public const string btnColor7 = "btnColor7";
    public const string btnColor8 = "btnColor8";
    public const string btnColor9 = "btnColor9";
    public const string btnColor10 = "btnColor10";
    public const string btnApplyColor = "btnApplyColor";
    public const string btnRate = "btnRate";

    /// <summary>
    /// Keys into the base class's TextDict and ImgDict; each must match an entry there or the
    /// lookup fails.
    /// </summary>
    string txtPlayerCoins = "txtPlayerCoins";
    string txtPlayerTickets = "txtPlayerTickets";

    string txtAccUpCoins = "txtAccUpCoins";
    string txtLevelAcc = "txtLevelAcc";
    string txtCurrentAcc = "txtCurrentAcc";
    string txtNextAcc = "txtNextAcc";

    string txtLevelFuel = "txtLevelFuel";
    string txtNextFuel = "txtNextFuel";
    string txtCurrentFuel = "txtCurrentFuel";
    string txtFuelUpCoins = "txtFuelUpCoins";

    string txtLevelBrake = "txtLevelBrake";
    string txtCurrentBrake = "txtCurrentBrake";
    string txtNextBrake = "txtNextBrake";
    string txtBrakeUpCoins = "txtBrakeUpCoins";

    string txtCurrentSpeed = "txtCurrentSpeed";
    string txtNextSpeed = "txtNextSpeed";
    string txtLevelSpeed = "txtLevelSpeed";
    string txtSpeedUpCoins = "txtSpeedUpCoins";

    string txtMaxFuel = "txtMaxFuel";
    string txtCarCoin = "txtCarCoin";
    string txtMaxSpeed = "txtMaxSpeed";
    string txtBrake = "txtBrake";
    string txtAcc = "txtAcc";

    string imgCarInfo = "imgCarInfo";

    string imgBonus = "imgBonus";

    string imgSpeed = "imgSpeed";
    string imgBrake = "imgBrake";
    string imgFuel = "imgFuel";
    string imgAcc = "imgAcc";
    string imgUp = "imgUp";

    string imgColor = "imgColor";

    /// <summary>
    /// Parent of the displayed car; deactivating it hides the car stage while the sign-in or bonus
    /// panel is open.
    /// </summary>
    [SerializeField]
    Transform CarPos;

    public Bonus bonus;

    [HideInInspector]
    public GameObject CurrCarObj = null;

    [SerializeField]
    GameObject objLock;
    [SerializeField]
    GameObject objUnLocked;

    /// <summary>
    /// The resting positions below are cached once in Start; every slide animation ends at one of
    /// them, so the start offsets are relative to these values.
    /// </summary>
    Vector3 btnBuyCarPos;
    RectTransform btnBuyCarRct;

    Vector3 imgUpPos;
    RectTransform imgUpRct;

    Vector3 imgCarInfoPos;
    Vector3 imgCarInfoToUpPos;
    RectTransform imgCarInfoRct;

    RectTransform btnNextRct;
    Vector3 btnNextPos;

    /// <summary>
    /// Shown in all three upgrade fields of a stat once it has reached its maximum.
    /// </summary>
    string Max = "Max";

    /// <summary>
    /// Time.timeScale is reset to 1 because a timeScale of 0 would stop WaitForSeconds in the
    /// sign-in countdown.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<CarsViewPresenter>();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Caches RectTransforms and their layout positions, which Lock, ShowPanel, OnBtnShowUp and
    /// Back later read.
    /// </summary>
    void Start()
    {
        imgUpRct = ImgDict[imgUp].GetComponent<RectTransform>();
        imgUpPos = imgUpRct.localPosition;
        imgCarInfoRct = ImgDict[imgCarInfo].GetComponent<RectTransform>();        
        imgCarInfoPos = imgCarInfoRct.localPosition;
        // This image is used only for its position, which is where the car info panel moves when
        // the upgrade panel opens.
        imgCarInfoToUpPos = ImgDict["imgCarInfoToPos"].GetComponent<RectTransform>().localPosition;
        btnBuyCarRct = ButtonDict[btnBuyCar].GetComponent<RectTransform>();
        btnBuyCarPos = btnBuyCarRct.localPosition;
        btnNextRct = ButtonDict[btnNext].GetComponent<RectTransform>();
        btnNextPos = btnNextRct.localPosition;
    }

    public bool Lock
    {
        set
        {
            // Next is disabled for a locked car even when the visuals below are already in the
            // right state.
            ButtonDict[btnNext].interactable = !value;
            // Returns early when the lock visuals already match, so the slide-in plays only on a
            // change. Example: locking while objLock is already on and objUnLocked is off returns
            // here.
            if (value == objLock.activeSelf && value != objUnLocked.activeSelf)
                return;
            if (value)
            {
                // The buy button is placed 200 units below its cached spot and slides up into
                // place over 0.3 seconds.
                btnBuyCarRct.localPosition = new Vector3(btnBuyCarPos.x, btnBuyCarPos.y - 200, btnBuyCarPos.z);
                UIAnimation.Instance.TransformPosition(btnBuyCarRct, btnBuyCarRct.localPosition, btnBuyCarPos, 0.3F);
                objLock.SetActive(true);
                objUnLocked.SetActive(false);
            }
            else
            {
                objUnLocked.SetActive(true);
                objLock.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The base class gets the first chance at each button. This method always returns true,
    /// including for names that match no case.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch(btn.name)
        {
            // Back closes the topmost panel in this order: bonus, then colour, then upgrade. Only
            // when none of them is open does it send ViewEvent.Back.
            case btnBack:
                if (ImgDict[imgBonus].gameObject.activeSelf)
                {
                    ImgDict[imgBonus].gameObject.SetActive(false);
                    CarPos.gameObject.SetActive(true);
                    ButtonDict[btnNext].gameObject.SetActive(true);
                }
                else if(ImgDict[imgColor].gameObject.activeSelf)
                {
                    // ColorRest is sent before closing. OnBtnShowColor then toggles the still-open
                    // colour panel shut, and the following lines restore what btnColor hid.
                    OnSendMessage(ViewEvent.ColorRest, null);
                    OnBtnShowColor();
                    ImgDict[imgCarInfo].gameObject.SetActive(true);
                    objUnLocked.gameObject.SetActive(true);
                    ButtonDict[btnNext].gameObject.SetActive(true);
                    ButtonDict[btnPreCar].gameObject.SetActive(true);
                    ButtonDict[btnNextCar].gameObject.SetActive(true);
                }
                else if(ImgDict[imgUp].gameObject.activeSelf)
                {
                    objUnLocked.gameObject.SetActive(true);
                    ButtonDict[btnNext].gameObject.SetActive(true);
                    ImgDict[imgUp].gameObject.SetActive(false);
                    ButtonDict[btnPreCar].gameObject.SetActive(true);
                    ButtonDict[btnNextCar].gameObject.SetActive(true);
                    // The car info panel slides back from wherever it currently is, so closing
                    // during the opening animation still ends at the resting spot.
                    UIAnimation.Instance.TransformPosition(imgCarInfoRct, imgCarInfoRct.localPosition, imgCarInfoPos, 0.2f);
                }
                else
                {
                    OnSendMessage(ViewEvent.Back, null);
                }
            break;
            case btnNext:
                OnSendMessage(ViewEvent.Next, null);
            break;
            case btnNextCar:
                OnSendMessage(ViewEvent.NextCar, null);
            break;
            case btnPreCar:
                OnSendMessage(ViewEvent.PreCar, null);
            break;
            case btnBuyCar:
                OnSendMessage(ViewEvent.BuyCar, null);
            break;
            case "btnGetFreeCoins":
                // freeType is set before the event is sent, so whatever handles FreeCoins can read
                // it.
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
            break;
            case btnColorClose:
                // Closes the colour panel as Back does, which also brings back the panels it hid.
                goto case btnBack;
            case btnUpSpeed:
                // Upgrade index mapping: 0 speed, 1 brake, 2 fuel, 3 acceleration.
                OnSendMessage(ViewEvent.Upgrade, 0);
            break;
            case btnUpBrake:
                OnSendMessage(ViewEvent.Upgrade, 1);
            break;
            case btnUpFuel:
                OnSendMessage(ViewEvent.Upgrade, 2);
            break;
            case btnUpAcc:
                OnSendMessage(ViewEvent.Upgrade, 3);
            break;
            case btnColor:
                // Hides the car info and navigation before asking for the colour panel. Apply is
                // disabled until SelectColor enables it.
                ImgDict[imgCarInfo].gameObject.SetActive(false);
                ButtonDict[btnPreCar].gameObject.SetActive(false);
                ButtonDict[btnNextCar].gameObject.SetActive(false);
                objUnLocked.gameObject.SetActive(false);
                ButtonDict[btnApplyColor].interactable = false;
                OnSendMessage(ViewEvent.ShowColor, null);
            break;
            case btnUp:
                OnBtnShowUp();
            break;
            case btnColor1:
                // Each swatch sends the colour of its own Image, so the palette is set by the
                // button colours in the scene.
                SelectColor(ButtonDict[btnColor1].GetComponent<Image>().color);
            break;
            case btnColor2:
                SelectColor(ButtonDict[btnColor2].GetComponent<Image>().color);
            break;
            case btnColor3:
                SelectColor(ButtonDict[btnColor3].GetComponent<Image>().color);
            break;
            case btnColor4:
                SelectColor(ButtonDict[btnColor4].GetComponent<Image>().color);
            break;
            case btnColor5:
                SelectColor(ButtonDict[btnColor5].GetComponent<Image>().color);
            break;
            case btnColor6:
                SelectColor(ButtonDict[btnColor6].GetComponent<Image>().color);
            break;
            case btnColor7:
                SelectColor(ButtonDict[btnColor7].GetComponent<Image>().color);
            break;
            case btnColor8:
                SelectColor(ButtonDict[btnColor8].GetComponent<Image>().color);
            break;
            case btnColor9:
                SelectColor(ButtonDict[btnColor9].GetComponent<Image>().color);
            break;
            case btnColor10:
                SelectColor(ButtonDict[btnColor10].GetComponent<Image>().color);
            break;
            case "btnColor11":
                SelectColor(ButtonDict["btnColor11"].GetComponent<Image>().color);
            break;
            case "btnColor12":
                SelectColor(ButtonDict["btnColor12"].GetComponent<Image>().color);
            break;
            case "btnColor13":
                SelectColor(ButtonDict["btnColor13"].GetComponent<Image>().color);
            break;
            case btnApplyColor:
                OnSendMessage(ViewEvent.ApplyColor, null);
            break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate, null);
            break;

            case btnShare:
                OnSendMessage(ViewEvent.Share, null);
            break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
            break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
            break;
            case btnSet:
                OnSendMessage(ViewEvent.Set, null);
            break;
            case btnTG:
                OnSendMessage(ViewEvent.Game2, null);
            break;
            case "btnGetCoins":
                OnSendMessage(ViewEvent.OpenShop, null);
            break;
            case "btnGetTicket":
                OnSendMessage(ViewEvent.OpenShop, null);
            break;
            case "btnShowSign":
                OnSendMessage(ViewEvent.ShowSign, null);
            break;
            // btnSign0 sends Sign before OnBtnSign and the other days send it after. Every day
            // ends with the sign panel closed and the countdown coroutine stopped.
            case "btnSign0":
                OnSendMessage(ViewEvent.Sign, 0);
                OnBtnSign();
                break;
            case "btnSign1":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 1);
                break;
            case "btnSign2":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 2);
                break;
            case "btnSign3":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 3);
                break;
            case "btnSign4":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 4);
                break;
            case "btnSign5":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 5);
                break;
            case "btnSign6":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 6);
                break;
            case "btnSignClose":
                OnBtnSign();
                break;
            // Only this method opens the bonus panel. The first branch of Back closes it again.
            case btnBonus:
                ShowBonus(true);
                break;
            case btnBonusStart:
                OnSendMessage(ViewEvent.Bonus, null);
                break;
        }
        return true;
    }

    /// <summary>
    /// Writes the number verbatim, with no grouping or abbreviation.
    /// </summary>
    public void UpdatePlayerCoin(int coin)
    {
        TextDict[txtPlayerCoins].text = coin.ToString();
    }

    /// <summary>
    /// The ticket count is written to two labels, the header and txtTickets.
    /// </summary>
    public void UpdatePlayerTickets(int tickets)
    {
        TextDict[txtPlayerTickets].text = tickets.ToString();
        TextDict["txtTickets"].text = tickets.ToString();
    }

    /// <summary>
    /// Any previous car is destroyed first, so at most one instance hangs under CarPos.
    /// </summary>
    public void ShowCar(int id)
    {
        DestroyCar();
        CurrCarObj = GameObject.Instantiate(GameContext.gameContext.playShare[id].gameObject);
        // The instantiated car's AudioListener is turned off, which keeps the preview from taking
        // over audio listening.
        CurrCarObj.GetComponent<AudioListener>().enabled = false;
        Rigidbody rb = CurrCarObj.GetComponent<Rigidbody>();
        // Kinematic, so physics neither drops nor pushes the preview car.
        rb.isKinematic = true;
        // SetParent with worldPositionStays false, followed by resetting scale and position, snaps
        // the car to CarPos whatever its prefab transform was.
        CurrCarObj.transform.SetParent(CarPos, false);
        CurrCarObj.transform.localScale = Vector3.one;
        CurrCarObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Both toggles check the current state, so repeat calls do nothing.
    /// </summary>
    public void ActiveDown()
    {
        if (!CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(true);
        }
    }

    public void DisActiveDown()
    {
        if (CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the texts and bars, closes the upgrade and colour panels, shows car info and then
    /// applies the lock state.
    /// </summary>
    public void UpdateInfo(Car car)
    {
        UpdateTextCarInfo(car);
        // Each bar is the current value over a fixed divisor. Example: a max speed of 100 gives
        // 100/201, about 0.50. Unity clamps fillAmount to the range 0 to 1.
        ImgDict[imgSpeed].fillAmount = car.CurrentMaxSpeed / 201.0f;
        ImgDict[imgBrake].fillAmount = car.CurrentBrake / 21.0f;
        ImgDict[imgFuel].fillAmount = car.CurrentFuel / 11.0f;
        ImgDict[imgAcc].fillAmount = car.CurrentAcc / 10.0f;

        ImgDict[imgUp].gameObject.SetActive(false);

        ImgDict[imgColor].gameObject.SetActive(false);

        ImgDict[imgCarInfo].gameObject.SetActive(true);

        Lock = car.Locked;
    }

    /// <summary>
    /// Fills the summary texts and the upgrade panel. Levels are stored from zero but shown from
    /// one, so SpeedLevel 0 displays as "1".
    /// </summary>
    public void UpdateTextCarInfo(Car car)
    {
        TextDict[txtCarCoin].text = car.price.ToString();
        TextDict[txtMaxSpeed].text = car.CurrentMaxSpeed.ToString();
        TextDict[txtMaxFuel].text = car.CurrentFuel.ToString();
        TextDict[txtBrake].text = car.CurrentBrake.ToString();
        TextDict[txtAcc].text = car.CurrentAcc.ToString();

        TextDict[txtLevelSpeed].text = (car.SpeedLevel + 1).ToString();
        TextDict[txtLevelBrake].text = (car.BrakeLevel + 1).ToString();
        TextDict[txtLevelFuel].text = (car.FuelLevel + 1).ToString();
        TextDict[txtLevelAcc].text = (car.AccLevel + 1).ToString();

        // A maxed stat shows Max in its current, next and cost fields instead of numbers.
        if(!car.SpeedMax)
        {
            TextDict[txtCurrentSpeed].text = car.CurrentMaxSpeed.ToString();
            TextDict[txtNextSpeed].text = car.NextMaxSpeed.ToString();
            TextDict[txtSpeedUpCoins].text = car.NextSpeedCoins.ToString();
        }
        else
        {
            TextDict[txtCurrentSpeed].text = Max;
            TextDict[txtNextSpeed].text = Max;
            TextDict[txtSpeedUpCoins].text = Max;
        }

        if (!car.BrakeMax)
        {
            TextDict[txtCurrentBrake].text = car.CurrentBrake.ToString();
            TextDict[txtNextBrake].text = car.NextBrake.ToString();
            TextDict[txtBrakeUpCoins].text = car.NextBrakeCoins.ToString();
        }
        else
        {
            TextDict[txtCurrentBrake].text = Max;
            TextDict[txtNextBrake].text = Max;
            TextDict[txtBrakeUpCoins].text = Max;
        }

        if (!car.FuelMax)
        {
            TextDict[txtCurrentFuel].text = car.CurrentFuel.ToString();
            TextDict[txtNextFuel].text = car.NextFuel.ToString();
            TextDict[txtFuelUpCoins].text = car.NextFuelCoins.ToString();
        }
        else
        {
            TextDict[txtCurrentFuel].text = Max;
            TextDict[txtNextFuel].text = Max;
            TextDict[txtFuelUpCoins].text = Max;
        }

        if (!car.AccMax)
        {
            TextDict[txtCurrentAcc].text = car.CurrentAcc.ToString();
            TextDict[txtNextAcc].text = car.NextAcc.ToString();
            TextDict[txtAccUpCoins].text = car.NextAccCoins.ToString();
        }
        else
        {
            TextDict[txtCurrentAcc].text = Max;
            TextDict[txtNextAcc].text = Max;
            TextDict[txtAccUpCoins].text = Max;
        }
    }

    /// <summary>
    /// Clears the reference after Destroy so that later null checks see no car.
    /// </summary>
    public void DestroyCar()
    {
        if (null != CurrCarObj)
        {
            Destroy(CurrCarObj);
            CurrCarObj = null;
        }
    }

	/// <summary>
	/// Shows the car stage, then slides Next in from 100 units to the right over 0.2 seconds.
	/// </summary>
	public override void ShowPanel () 
    {
        base.ShowPanel();
        ActiveDown();

        Vector3 nextBtnLoc = new Vector3(btnNextPos.x + 100, btnNextPos.y, btnNextPos.z);
        UIAnimation.Instance.TransformPosition(btnNextRct, nextBtnLoc, btnNextPos, 0.2f);
	}

    /// <summary>
    /// The car is destroyed and the stage hidden before the base hides the panel.
    /// </summary>
    public override void HidePanel()
    {
        DestroyCar();
        DisActiveDown();
        base.HidePanel();
    }

    /// <summary>
    /// Hides the car navigation, opens the upgrade panel 200 units low and slides it up. At the
    /// same time the car info moves to the marker position cached in Start.
    /// </summary>
    void OnBtnShowUp()
    {
        objUnLocked.gameObject.SetActive(false);
        ButtonDict[btnNext].gameObject.SetActive(false);
        ButtonDict[btnPreCar].gameObject.SetActive(false);
        ButtonDict[btnNextCar].gameObject.SetActive(false);
        ImgDict[imgUp].gameObject.SetActive(true);
        imgUpRct.localPosition = new Vector3(imgUpPos.x, imgUpPos.y - 200, imgUpPos.z);
        UIAnimation.Instance.TransformPosition(imgUpRct, imgUpRct.localPosition, imgUpPos, 0.3f);
        // The car info always starts from its cached resting position, not its current one.
        UIAnimation.Instance.TransformPosition(imgCarInfoRct, imgCarInfoPos, imgCarInfoToUpPos, 0.3f);
    }

    /// <summary>
    /// Toggles the colour panel. Closing brings back only the car arrows; Next is brought back by
    /// the Back path that calls this.
    /// </summary>
    public void OnBtnShowColor()
    {
        if (ImgDict[imgColor].gameObject.activeSelf)
        {
            ImgDict[imgColor].gameObject.SetActive(false);
            ButtonDict[btnPreCar].gameObject.SetActive(true);
            ButtonDict[btnNextCar].gameObject.SetActive(true);
        }
        else
        {
            ImgDict[imgColor].gameObject.SetActive(true);
            ButtonDict[btnPreCar].gameObject.SetActive(false);
            ButtonDict[btnNextCar].gameObject.SetActive(false);
            ButtonDict[btnNext].gameObject.SetActive(false);
            ButtonDict[btnApplyColor].interactable = false;
        }
    }

    /// <summary>
    /// Closes sign-in and brings back the car stage.
    /// </summary>
    public void OnBtnSign()
    {
        CarPos.gameObject.SetActive(true);
        ImgDict["imgSign"].gameObject.SetActive(false);
        // StopCoroutine by name only stops coroutines started by name, which is why
        // StartUpdateSignTime uses the string overload.
        StopCoroutine("UpdateSignTime");
    }

    public void StartUpdateSignTime()
    {
        StartCoroutine("UpdateSignTime");
    }

    /// <summary>
    /// For each of the seven days, hides its claim button and countdown text. Days before num get
    /// their claimed image, and the rest get a countdown text.
    /// </summary>
    public void ShowSign(int num, bool b, DateTime last)
    {
        CarPos.gameObject.SetActive(false);
        ImgDict["imgSign"].gameObject.SetActive(true);
        for(int i=0;i<7;i++)
        {
            ButtonDict["btnSign"+i].gameObject.SetActive(false);
            TextDict["txtSign" + i].gameObject.SetActive(false);
            if(i < num)
            {
                ImgDict["imgGetSign" + i].gameObject.SetActive(true);
            }
            else
            {
                TextDict["txtSign" + i].gameObject.SetActive(true);
            }
        }
        // On day zero the first claim button is shown at once. For later days CalculateTime
        // decides.
        if(num == 0)
        {
            ButtonDict["btnSign" + 0].gameObject.SetActive(true);
        }
        CalculateTime(last, num);
    }

    /// <summary>
    /// Computes the time left until 24 hours after last, as whole h, m and s, and stores num as the
    /// slot the countdown starts from.
    /// </summary>
    public void CalculateTime(DateTime last, int num)
    {
        // Past the seventh day nothing is computed, and dayNum, h, m and s keep their previous
        // values.
        if(num > 6)
        {
            return;
        }
        dayNum = num;
        now = DateTime.Now;
        // A full day or more since last means the claim for slot num is open: its button is shown,
        // its countdown is hidden, and h, m and s are left unchanged.
        if((now-last).Days >= 1)
        {
            ButtonDict["btnSign" + num].gameObject.SetActive(true);
            TextDict["txtSign" + num].gameObject.SetActive(false);
            return;
        }
        else
        {
            // Hours are worked out from clock fields, not from a TimeSpan. Example: last 10:30:00
            // and now 14:40:00 give h = 24 - 14 + 10 = 20. The minute borrow then gives m = 60 -
            // 40 + 30 = 50 and h = 19, so the result is 19:50:00.
            if (now.Hour > last.Hour)
            {
                h = 24 - now.Hour + last.Hour;
            }
            else if (now.Hour < last.Hour)
            {
                // Now has a smaller hour than last only on the next calendar day. Example: last
                // 22:10 and now 03:00 give h = 19 and m = 10.
                h = last.Hour - now.Hour;
            }
            else
            {
                // Same hour on both clocks: a full 24 hours when now is past the last minute and
                // second (the borrows below bring it down, for example to 23:50 ten minutes on),
                // none when now is still before it on the next day.
                h = now.TimeOfDay < last.TimeOfDay ? 0 : 24;
            }

            // When now's minute is past last's minute, the minutes wrap through 60 and one hour is
            // borrowed.
            if (now.Minute > last.Minute)
            {
                m = 60 - now.Minute + last.Minute;
                h--;
            }
            else
            {
                m = last.Minute - now.Minute;
            }
            // The same borrow one unit lower. If minutes drop below zero, they become 59 and
            // another hour is taken.
            if (now.Second > last.Second)
            {
                s = 60 - now.Second + last.Second;
                m--;
                if(m < 0)
                {
                    m = 59;
                    --h;
                }
            }
            else
            {
                s = last.Second - now.Second;
            }
        }
    }

    /// <summary>
    /// Ticks the countdown once per second, without end, until OnBtnSign stops it. It reads dayNum,
    /// h, m and s, so CalculateTime must have filled them first.
    /// </summary>
    public IEnumerator UpdateSignTime()
    {
        while(true)
        {
            for (int i = dayNum;i < 7;++i )
            {
                // Later slots add 24 hours per day ahead. Example: with dayNum 2 and 19:50:00,
                // slot 2 shows "19:50:00" and slot 3 shows "43:50:00". The format "00" pads to two
                // digits; three-digit hours are shown in full.
                TextDict["txtSign" + i].text = (24 * (i - dayNum) + h).ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
            }
            // The decrement comes after the texts are written, so the first frame shows the
            // computed value itself.
            s--;
            if(s < 0)
            {
                s = 59;
                m--;
                if(m < 0)
                {
                    m = 59;
                    --h;
                    // When the hours run out on any of the seven slots, the current slot's button
                    // appears and the texts for slots up to it are hidden.
                    if(h < 0 && dayNum < 7)
                    {
                        ButtonDict["btnSign" + dayNum].gameObject.SetActive(true);
                        for (int i = 0; i <= dayNum; ++i)
                        {
                            TextDict["txtSign" + i].gameObject.SetActive(false);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Choosing a swatch enables Apply and sends the colour with ChangeColor, so Apply stays
    /// disabled until at least one swatch is picked.
    /// </summary>
    void SelectColor(Color selectedColor)
    {
        ButtonDict[btnApplyColor].interactable = true;
        OnSendMessage(ViewEvent.ChangeColor, selectedColor);
    }

    /// <summary>
    /// Swaps the car stage for the bonus panel and back; the two are never shown together by this
    /// method.
    /// </summary>
    void ShowBonus(bool isShow)
    {
        if (isShow)
        {
            CarPos.gameObject.SetActive(false);
            ImgDict[imgBonus].gameObject.SetActive(true);
        }
        else
        {
            CarPos.gameObject.SetActive(true);
            ImgDict[imgBonus].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Countdown state written by CalculateTime and consumed and decremented by UpdateSignTime;
    /// dayNum is the first slot that still counts down.
    /// </summary>
    DateTime now;
    int h;
    int m;
    int s;
    int dayNum;
}
