/*
 * Backs the settings window used outside a race. Toggles and dropdown choices only update
 * SetManager, so camera and control changes are not applied to the scene here.
 * PauseViewPresenter.InitPanel reads those stored values later. ShowSettings fills every control
 * from SetManager and SoundManager before the player edits it.
 */
using UnityEngine;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    protected override void Awake()
    {
        base.Awake();
        // Instance is assigned again after base.Awake, so the static Instance points to this
        // object from here on.
        Instance = this;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                // PlayBGM is called after the toggle so it runs with the new mute state.
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraType = (int) o;
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                break;
            default:
                break;
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
    }
    public void ShowSettings()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
        ViewComponent.dropCamera.value = SetManager.Instance.CameraType;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        // The sliders take their start values from the live audio source volumes rather than from
        // SetManager.
        ViewComponent.musicSlider.value = SoundManager.Instance.musicAudioCSource.volume;
        ViewComponent.soundSlider.value = SoundManager.Instance.btnAudioSource.volume;
    }
}
