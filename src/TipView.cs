/// <summary>
/// Tip panel view: adds its presenter on waking and writes the given message into txtTip.
/// </summary>
public class TipView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<TipViewPresenter>();
    }

    public void UpdateTipMessage(string message)
    {
        TextDict["txtTip"].text = message;
    }
}
