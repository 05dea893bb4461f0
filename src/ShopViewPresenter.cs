/// <summary>
/// The shop opens over the garage, or in place of the menu or the map select, which hide
/// themselves; closing it brings back the screen it was opened from.
/// </summary>
public class ShopViewPresenter : ViewPresenterMono<ShopViewPresenter, ShopView>
{
    bool fromMap;
    bool fromMenu;

    public override void ShowPanel()
    {
        fromMap = MapViewPresenter.Instance.IsShow;
        fromMenu = !fromMap && !CarsViewPresenter.Instance.IsShow;
        base.ShowPanel();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                if (fromMap)
                {
                    MapViewPresenter.Instance.ShowPanel();
                }
                if (fromMenu)
                {
                    MenuViewPresenter.Instance.ShowPanel();
                }
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
