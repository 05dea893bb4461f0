/*
 * Forwards gameplay readouts (top speed, score, current speed, gear, distance and time) to
 * GameInfoView by assigning its properties or calling its toggles. It keeps no state and converts
 * nothing, so values reach the view exactly as callers pass them.
 */
using UnityEngine;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{

    public void ShowOrHideHighSpeed(bool b)
    {
        ViewComponent.ShowOrHideHighSpeed(b);
    }

    public void UpdateHighSpeed(float f)
    {
        ViewComponent.HighSpeedOnce = f;
    }

    public void UpdateScore(int score)
    {
        ViewComponent.Score = score;
    }

    public void UpdateCurrentSpeed(float speed)
    {
        ViewComponent.CurrentSpeed = speed;
    }

    public void UpdateGear(int gear)
    {
        ViewComponent.Gear = gear;
    }

    public void UpdateDistance(float f)
    {
        ViewComponent.Distance = f;
    }

    public void UpdateTime(int t)
    {
        ViewComponent.Time = t;
    }

    public void ShowTimeOrDistance(bool b)
    {
        ViewComponent.ShowTimeOrDistance(b);
    }

    public void SetImgColorBgColor(Color c)
    {
        ViewComponent.ImgTimeBgColor = c;
    }
}
