using UnityEngine;

/// <summary>
/// The more-games panel; shown on exit it also asks the exit question (imgYesNo). Yes quits, and
/// no or close hide the panel, here in the view since the presenter takes no other events.
/// </summary>
public class ShareView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShareViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case "btnYes":
                Application.Quit();
                break;
            case "btnNo":
            case "btnClose":
                HidePanel();
                break;
        }
        return true;
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        SetImageState("imgYesNo", true);
    }

    public void HideYesNo()
    {
        SetImageState("imgYesNo", false);
    }
}
