// Stand-in for the phone's side of the game (the native activity behind GameManager): prints each
// call it is asked to carry out.
using UnityEngine;

public static class Phone
{
    public static void Call(string method, string argument = "")
    {
        Debug.Log("phone: " + method + "(" + argument + ")");
    }
}
