/*
 * Runs the pause menu during a race. InitPanel applies the saved camera, control and mirror
 * settings, ShowPanel pauses the game, and Time.timeScale drops to 0 after a short delay. Setting
 * changes are written to SetManager first and then applied through GameMgr and InputSystem, which
 * keeps the stored values and the live ones in step. Scene index 0 leaves through
 * GameManager.ExitMenu. Any other index restores Time.timeScale and reloads the active scene
 * through a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    /// <summary>
    /// A race starts with the camera, control set and mirrors stored in the settings.
    /// </summary>
    protected override void InitPanel()
    {
        base.InitPanel();
        SetDefCamera(SetManager.Instance.CameraType);
        SetDefController();
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // o must be a boxed int, and any other payload throws InvalidCastException. Only 0
                // is special, and every other value reloads the current scene rather than loading
                // that index.
                int sceneIndex = (int) o;
                if (sceneIndex==0)
                {
                    GameManager.ExitMenu();
                    SceneManager.LoadScene(0);
                }
                else
                {
                    // Time must run again before Load starts, because its WaitForSeconds calls
                    // count scaled time and would never finish while timeScale is 0.
                    Time.timeScale = 1;
                    Ads.ads.showAdMobInterstitialOnly();
                    StartCoroutine(Load());
                }

                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                // The label reads Off when SoundMute is true, so the text is the inverse of the
                // flag.
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute ? "Off" : "On");
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors ? "On" : "Off");
                // The toggle above only changes the stored setting, and this call pushes the new
                // value to the scene.
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                int index = (int) o;
                // The choice is saved before it is applied, so the next InitPanel starts with the
                // same camera.
                SetManager.Instance.CameraType = index;
                SetDefCamera(index);
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                SetDefController();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.racing.simgame");
                break;
            case ViewEvent.Rank:
                // The score comes from the game-over presenter, so both menus submit the same
                // map-dependent value.
                GameManager.ShowLeaderboardsRequested(OverViewPresenter.Instance.Score(),1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(OverViewPresenter.Instance.Score());
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoins();
                break;
        }
        // The click sound plays after every event, including ones that no case handles.
        SoundManager.Instance.PlayAudio("click");
        
    }

    private void ResumeGame()
    {
        // The pause panel hides and the in-game controls return before time resumes.
        HidePanel();
        GameViewPresenter.Instance.ShowPanel();
        Time.timeScale = 1;
    }


    public void SetDefCamera(int ty)
    {
       
        // Each case passes on the same int it matched, so values 0 to 3 reach SetCameraParent,
        // while Forward (4) or any other value skips the call. currentCameraParentIndex is still
        // set to ty either way, and ShowPanel later copies it into the camera dropdown.
        switch (ty)
        {
            case (int)CameraType.Left:
                GameMgr.Instance.SetCameraParent((int)CameraType.Left);
                break;
            case (int)CameraType.Right:
                GameMgr.Instance.SetCameraParent((int)CameraType.Right);
                break;
            case (int)CameraType.Center:
                GameMgr.Instance.SetCameraParent((int)CameraType.Center);
                break;
            case (int)CameraType.Back:
                GameMgr.Instance.SetCameraParent((int)CameraType.Back);
                break;
            default:
                break;
        }

        GameMgr.Instance.currentCameraParentIndex = ty;
    }

    public void SetDefController()
    {
        // 0 selects tilt, 1 buttons and 2 the steering wheel. Any other value leaves the current
        // controller and wheelControl unchanged.
        switch (SetManager.Instance.ControlType)
        {
            case 0:
                SetTiltController();

                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
            default:
                break;
        }
    }

    private void SetMirrorsAndSound()
    {
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute?"Off":"On");
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors?"On":"Off");
    }
    void SetController(int ty)
    {
        InputSystem.inputSystem.SwitchController(ty);
    }

    private void SetTiltController()
    {
        // Tilt turns wheelControl off, while the button and wheel modes both turn it on. The index
        // passed to SwitchController matches ControlType.
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }

    private void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);
    }

    private void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(1);
    }
    public override void ShowPanel()
    {
        // GamePause runs at once, but timeScale only reaches 0 inside Show after 0.2 seconds. The
        // labels and dropdowns are filled before the panel itself appears.
        GameManager.GamePause();
        StartCoroutine(Show());
        SetDefController();
        SetMirrorsAndSound();
        ViewComponent.UpdatePauseInfo(GameMgr.Instance.score,GameMgr.Instance.distance,GameMgr.Instance.miss,GameMgr.Instance.highSpeedAll);
        ViewComponent.dropCamera.value = GameMgr.Instance.currentCameraParentIndex;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
    }

    IEnumerator Show()
    {
        // This wait has to finish while time still runs, because WaitForSeconds would never end
        // once timeScale is 0.
        yield return new WaitForSeconds(0.2f);
        ViewComponent.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        Time.timeScale = 0;
    }

    IEnumerator Load()
    {
        // The coroutine waits 0.2 s, shows the loading overlay for one second, then reloads the
        // active scene by name.
        yield return new WaitForSeconds(0.2f);
        
        ViewComponent.load.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
      SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
