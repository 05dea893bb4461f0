using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a short message, which goes again by itself after two seconds; a new one restarts the wait.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public void UpdateTipMessage(string message)
    {
        ViewComponent.UpdateTipMessage(message);
        ShowPanel();
        StopCoroutine("HideTip");
        StartCoroutine("HideTip");
    }

    IEnumerator HideTip()
    {
        yield return new WaitForSeconds(2);
        HidePanel();
    }
}
