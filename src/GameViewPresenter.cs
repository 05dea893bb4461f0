/*
 * Turns GameView button events into game actions. Steering, brake and throttle flags go into the
 * shared InputSystem, and the Full flag goes to GameMgr. Pause, horn and camera events switch
 * panels or play sounds, and showing this panel puts the game back into the PLAY state.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{

    protected override void Execute(ViewEvent ve, object o)
    {
        // The payload arrives as an object; most cases parse its text, so a boxed bool or a string
        // such as "True" both work, and bool.Parse throws on anything else.
        switch (ve)
        {
            case ViewEvent.Left:
                {
                    UseLeftController(bool.Parse(o.ToString()));
                }
                break;
            case ViewEvent.Right:
                {
                    UseRightController(bool.Parse(o.ToString()));
                }
                break;
            case ViewEvent.Brake:
                {
                    SetBrakeState(bool.Parse(o.ToString()));
                }
                break;
            case ViewEvent.Throttle:
                {
                    SetThrottle(bool.Parse(o.ToString()));
                }
                break;
            case ViewEvent.Pause:
                {
                    HidePanel();
                    PauseViewPresenter.Instance.ShowPanel();

                    SoundManager.Instance.PlayAudio(SoundManager.Instance.Click);
                }
                break;
            case ViewEvent.Full:
                {
                    UseFull(bool.Parse(o.ToString()));
                }
                break;
            case ViewEvent.Horn:
                {
                    SoundManager.Instance.PlayAudio(SoundManager.Instance.Horn);
                }
                break;
            case ViewEvent.CameraChange:
                {
                    // Unlike the other cases, this one casts directly, so o must be a boxed bool
                    // here; the click sound plays either way.
                    if ((bool)o)
                    {
                        GameMgr.Instance.SetCameraParent();
                    }
                    SoundManager.Instance.PlayAudio(SoundManager.Instance.Click);
                }
                break;
        }


    }

    private void UseFull(bool flag)
    {
        GameMgr.Instance.useFull = flag;
        GameMgr.Instance.CarFull(flag);
    }

    private void UseRightController(bool flag)
    {
        InputSystem.inputSystem.right = flag;
    }

    private void UseLeftController(bool flag)
    {
        InputSystem.inputSystem.left = flag;
    }

    public void SetBrakeState(bool flag)
    {
        InputSystem.inputSystem.Brake(flag);
    }

    public void SetThrottle(bool flag)
    {
        InputSystem.inputSystem.Accel(flag);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // Time.timeScale is reset to 1 so that time-scaled updates and physics run at normal speed
        // whenever the game panel returns.
        Time.timeScale = 1;
    }

    public void UpdateFull(float f)
    {
        ViewComponent.UpdateImgFull(f);
    }
}
