/*
 * Settings window view: on waking it adds its presenter and forwards camera and control dropdown
 * changes as ViewEvents with the chosen index. The sliders write straight onto the SoundManager's
 * two audio sources without passing through the presenter. Sound and mirror buttons become events,
 * while close hides the window in the view itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono
{
    public Dropdown dropCamera;
    public Dropdown dropControl;
    public Slider musicSlider;
    public Slider soundSlider;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<SetViewPresenter>();
        dropCamera.onValueChanged.AddListener(i => OnSendMessage(ViewEvent.CameraChange, i));
        dropControl.onValueChanged.AddListener(i => OnSendMessage(ViewEvent.ControlChange, i));
        // SoundManager.Instance is read at each change rather than here, so it only needs to be
        // set by the time a slider moves.
        musicSlider.onValueChanged.AddListener(v => SoundManager.Instance.musicAudioCSource.volume = v);
        soundSlider.onValueChanged.AddListener(v => SoundManager.Instance.btnAudioSource.volume = v);
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnSound":
                OnSendMessage(ViewEvent.Sound, null);
                break;
            case "btnMirrors":
                OnSendMessage(ViewEvent.Mirrors, null);
                break;
            case "btnClose":
                HidePanel();
                break;
        }
        return true;
    }

    public void UpdateSound(bool mute)
    {
        TextDict["txtSound"].text = mute ? "Off" : "On";
    }

    public void UpdateMirrors(bool use)
    {
        TextDict["txtMirrors"].text = use ? "On" : "Off";
    }

    public void ShowSetWindow()
    {
        ShowPanel();
    }
}
