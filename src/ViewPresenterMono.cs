using UnityEngine;

/// <summary>
/// Base presenter: it sits on its view's object, takes the view's events into Execute and is
/// reached through the static Instance.
/// </summary>
public class ViewPresenterMono<P, V> : MonoBehaviour where P : ViewPresenterMono<P, V> where V : ViewMono
{
    public static P Instance { get; protected set; }

    protected V ViewComponent;

    protected virtual void Awake()
    {
        Instance = this as P;
        ViewComponent = GetComponent<V>();
        ViewComponent.OnSendMessage = Execute;
    }

    protected virtual void Start()
    {
        InitPanel();
    }

    protected virtual void InitPanel()
    {

    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }

    public bool IsShow
    {
        get { return ViewComponent.IsShow; }
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {

    }
}
