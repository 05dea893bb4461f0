using UnityEngine;

/// <summary>
/// The player's car: how it steers, and its mirrors and nitro.
/// </summary>
public class LineCarControl : MonoBehaviour
{
    public bool wheelControl;
    public GameObject mirrors;
    public GameObject nitro;
}
