/*
 * Each slide call stores a fresh number against its RectTransform, and a running coroutine stops
 * as soon as that element's number changes, so only the latest slide moves it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slides UI elements. A new slide of an element ends the one it had.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    public static UIAnimation Instance;

    Dictionary<RectTransform, int> moves = new Dictionary<RectTransform, int>();
    int lastMove;

    void Awake()
    {
        Instance = this;
    }

    public void TransformPosition(RectTransform rect, Vector3 from, Vector3 to, float seconds)
    {
        moves[rect] = ++lastMove;
        StartCoroutine(Move(rect, from, to, seconds, lastMove));
    }

    IEnumerator Move(RectTransform rect, Vector3 from, Vector3 to, float seconds, int move)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            if (moves[rect] != move)
            {
                yield break;
            }
            rect.localPosition = Vector3.Lerp(from, to, t / seconds);
            yield return null;
        }
        // The loop ends with t just short of seconds, so this step sets the exact end point; a
        // zero duration skips the loop and jumps straight there.
        if (moves[rect] == move)
        {
            rect.localPosition = to;
        }
    }
}
