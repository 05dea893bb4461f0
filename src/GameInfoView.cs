using UnityEngine;

/// <summary>
/// The race's status display. The time (imgTimeBg) and the distance (imgDistance) take turns.
/// </summary>
public class GameInfoView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameInfoViewPresenter>();
    }

    public float HighSpeedOnce
    {
        set { TextDict["txtHighSpeed"].text = value.ToString("0.0"); }
    }

    public int Score
    {
        set { TextDict["txtScore"].text = value.ToString(); }
    }

    public float CurrentSpeed
    {
        set { TextDict["txtSpeed"].text = value.ToString("0"); }
    }

    public int Gear
    {
        set { TextDict["txtGear"].text = value.ToString(); }
    }

    public float Distance
    {
        set { TextDict["txtDistance"].text = value.ToString("0.00"); }
    }

    public int Time
    {
        set { TextDict["txtTime"].text = value.ToString(); }
    }

    public Color ImgTimeBgColor
    {
        set { ImgDict["imgTimeBg"].color = value; }
    }

    public void ShowOrHideHighSpeed(bool b)
    {
        SetImageState("imgHighSpeed", b);
    }

    public void ShowTimeOrDistance(bool b)
    {
        SetImageState("imgTimeBg", b);
        SetImageState("imgDistance", !b);
    }
}
