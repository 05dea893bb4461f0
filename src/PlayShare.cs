using UnityEngine;

/// <summary>
/// A car model; its body's material takes the car's colour.
/// </summary>
public class PlayShare : MonoBehaviour
{
    public Material bodyMaterial;
}
