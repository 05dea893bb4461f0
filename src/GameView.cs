using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The driving screen. Throttle, brake, steering and nitro are toggles: each click sends the new
/// state, true and then false.
/// </summary>
public class GameView : ViewMono
{
    Dictionary<string, bool> toggles = new Dictionary<string, bool>();

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnThrottle":
                OnSendMessage(ViewEvent.Throttle, Toggle(btn.name));
                break;
            case "btnBrake":
                OnSendMessage(ViewEvent.Brake, Toggle(btn.name));
                break;
            case "btnLeft":
                OnSendMessage(ViewEvent.Left, Toggle(btn.name));
                break;
            case "btnRight":
                OnSendMessage(ViewEvent.Right, Toggle(btn.name));
                break;
            case "btnFull":
                OnSendMessage(ViewEvent.Full, Toggle(btn.name));
                break;
            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
            case "btnHorn":
                OnSendMessage(ViewEvent.Horn, null);
                break;
            case "btnCamera":
                OnSendMessage(ViewEvent.CameraChange, true);
                break;
        }
        return true;
    }

    bool Toggle(string key)
    {
        bool on;
        toggles.TryGetValue(key, out on);
        toggles[key] = !on;
        return !on;
    }

    public void UpdateImgFull(float f)
    {
        ImgDict["imgFull"].fillAmount = f;
    }
}
