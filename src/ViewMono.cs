/*
 * Base for UI views. On Awake it scans every Button, Text and Image under ViewObject, including
 * inactive ones, and indexes by name those whose object names start with btn, txt or img.
 * Subclasses then address controls by those names, and InitPanel runs last so it can rely on the
 * filled dictionaries. Button clicks are routed to HandButton, and OnSendMessage is the channel
 * that presenters attach to for ViewEvents. Showing and hiding affects only ViewObject.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class ViewMono : MonoBehaviour {

    public const string BTN = "btn";

    public const string IMG = "img";

    public const string TXT = "txt";

    [SerializeField]
    protected GameObject ViewObject;

    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();

    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();

    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    public delegate void ViewDelegate(ViewEvent ve, object o = null);

    public ViewDelegate OnSendMessage;

    protected virtual void Awake()
    {
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }

    protected virtual void InitPanel()
    {

    }

    protected virtual void InitButton()
    {
        // Passing true includes inactive children, so buttons on hidden sub-panels are registered
        // too.
        Button[] btns = ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach (var btn in btns)
        {
            if (btn.name.StartsWith(BTN))
            {
                if (ButtonDict.ContainsKey(btn.name))
                {
                    Debug.LogError(" Button has key");
                }

                Button b = btn;

                // Each listener passes the button's GameObject, so overrides of HandButton can
                // tell buttons apart by name.
                b.onClick.AddListener(() =>
                {
                    HandButton(b.gameObject);
                });
                

                ButtonDict.Add(btn.name, b);
            }
        }

       
    }

    /// <summary>
    /// Returns null for an unknown key instead of throwing; the setters below likewise ignore keys
    /// that were never registered.
    /// </summary>
    protected virtual Button GetButton(string key)
    {
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        return null;
    }

    protected virtual void InitText()
    {
        Text[] texts = ViewObject.transform.GetComponentsInChildren<Text>(true);

        foreach (var item in texts)
        {
            if (item.name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(item.name))
                {
                    Debug.LogError(" TextDict has key:" + item.name);
                }
                TextDict.Add(item.name, item);
            }
        }
    }
    protected virtual void InitImg()
    {
        Image[] imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);

        foreach (var img in imgs)
        {
            if (img.name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(img.name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict.Add(img.name, img);
            }
        }
    }

    /// <summary>
    /// The base returns true only when no OnSendMessage listener is attached, a result that
    /// overrides can use to return early.
    /// </summary>
    protected virtual bool HandButton(GameObject btn)
    {
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }

    protected virtual void SetButtonInteractable(string key,bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }

    protected virtual void SetButtonActive(string key,bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }

    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }
    }


    public virtual void ShowPanel()
    {
        if (!ViewObject.activeSelf)
        {
            ViewObject.SetActive(true);
        }

    }
    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reads activeSelf, so it reports the object's own flag even when a parent is inactive.
    /// </summary>
    public bool IsShow
    {
        get { return ViewObject.activeSelf; }
    }
}
