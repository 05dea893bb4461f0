/*
 * Handles the share panel's two store buttons, each of which opens the download page of a fixed
 * package. InitPanel caches the view in shareView, so ShowPanelAndMore needs InitPanel to have run
 * first. Any other event throws ArgumentOutOfRangeException and skips the click sound.
 */
using System;
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    private ShareView shareView;
    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();

        shareView.HideYesNo();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.racing.simgame");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.crazy.traffic.racing.game");
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
