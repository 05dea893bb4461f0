using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{

    /// <summary>
    /// Payloads for the toggle events are parsed from their string form, so o must be a bool or
    /// "True"/"False"; a null o throws.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Left:
                {
                    bool flag = bool.Parse(o.ToString());
                    UseLeftController(flag);
                }
                break;
            case ViewEvent.Right:
                {
                    bool flag = bool.Parse(o.ToString());
                    UseRightController(flag);
                }
                break;
            case ViewEvent.Brake:
                {
                    bool flag = bool.Parse(o.ToString());
                    SetBrakeState(flag);
                }
                break;
            case ViewEvent.Throttle:
                {
                    bool flag = bool.Parse(o.ToString());
                    SetThrottle(flag);
                }
                break;
            case ViewEvent.Pause:
                {
                    // Hides this screen before showing the pause screen.
                    HidePanel();
                    PauseViewPresenter.Instance.ShowPanel();

                    SoundManager.Instance.PlayAudio(SoundManager.Instance.Click);
                }
                break;
            case ViewEvent.Full:
                {
                    bool flag = bool.Parse(o.ToString());
                    UseFull(flag);
                }
                break;
            case ViewEvent.Horn:
                {
                    SoundManager.Instance.PlayAudio(SoundManager.Instance.Horn);
                }
                break;
            case ViewEvent.CameraChange:
                {
                    // Unlike the other cases this is a direct cast, so o must be a boxed bool; a
                    // string payload throws InvalidCastException.
                    bool flag = (bool)o;
                    if (flag)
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
        // The flag is stored on GameMgr and also passed to CarFull.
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

    /// <summary>
    /// Showing the driving screen also resets the game state to PLAY and restores normal time
    /// scale, which is how returning from pause resumes.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        Time.timeScale = 1;
    }

    public void UpdateFull(float f)
    {
        ViewComponent.UpdateImgFull(f);
    }
}
