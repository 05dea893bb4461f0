/*
 * Pause screen view: on waking it adds its presenter and forwards each change of the camera and
 * control dropdowns as a ViewEvent carrying the chosen option's index. A button press that the
 * base class declines becomes a ViewEvent chosen by the button's name. The view also writes the
 * sound and mirror state text and the race figures into its labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono
{
    public Dropdown dropCamera;
    public Dropdown dropControl;
    public Image load;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<PauseViewPresenter>();
        dropCamera.onValueChanged.AddListener(i => OnSendMessage(ViewEvent.CameraChange, i));
        dropControl.onValueChanged.AddListener(i => OnSendMessage(ViewEvent.ControlChange, i));
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnResume":
                OnSendMessage(ViewEvent.Resume, null);
                break;
            case "btnMenu":
                // Menu and restart both send LoadScene and differ only in the int they pass, 0 for
                // menu and 1 for restart.
                OnSendMessage(ViewEvent.LoadScene, 0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, 1);
                break;
            case "btnSound":
                OnSendMessage(ViewEvent.Sound, null);
                break;
            case "btnMirrors":
                OnSendMessage(ViewEvent.Mirrors, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Level, null);
                break;
            case "btnGetFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }
        return true;
    }

    public void UpdateSound(string state)
    {
        TextDict["txtSound"].text = state;
    }

    public void UpdateMirrors(string state)
    {
        TextDict["txtMirrors"].text = state;
    }

    /// <summary>
    /// Miss arrives as an int here, whereas the end screen's UpdateOverInfo takes it as a float.
    /// </summary>
    public void UpdatePauseInfo(int score, float distance, int miss, float highSpeedAll)
    {
        TextDict["txtScore"].text = score.ToString();
        TextDict["txtDistance"].text = distance.ToString("0.00");
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = highSpeedAll.ToString("0.0");
    }
}
