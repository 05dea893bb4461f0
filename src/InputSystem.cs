using UnityEngine;

/// <summary>
/// The driver's input that the car reads: steering, throttle and brake, and which control set
/// (0 tilt, 1 buttons, 2 wheel) is on screen.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;

    public bool left;
    public bool right;
    public bool throttle;
    public bool brake;
    public GameObject[] controllers;

    void Awake()
    {
        inputSystem = this;
    }

    public void Accel(bool on)
    {
        throttle = on;
    }

    public void Brake(bool on)
    {
        brake = on;
    }

    public void SwitchController(int type)
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].SetActive(i == type);
        }
    }
}
