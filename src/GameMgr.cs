using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The state of the scene that runs: the screen's state and flags, the race's figures, the car
/// and its camera mounts (Left, Right, Center, Back, in CameraType's order).
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;

    public GameState GameState;
    public bool menuBack;
    public bool isShowSign;
    public Free freeType;
    public bool police;
    public bool useFull;
    public int currentCameraParentIndex;

    public int score;
    public float distance;
    public int miss;
    public float highSpeedAll;

    public LineCarControl lineCarControl;
    public Transform carCamera;
    public Transform[] cameraParents;

    void Awake()
    {
        Instance = this;
    }

    public void SetCameraParent(int i)
    {
        currentCameraParentIndex = i;
        carCamera.SetParent(cameraParents[i], false);
        carCamera.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Moves the camera to the next mount, round the list.
    /// </summary>
    public void SetCameraParent()
    {
        SetCameraParent((currentCameraParentIndex + 1) % cameraParents.Length);
    }

    public void CarFull(bool full)
    {
        lineCarControl.nitro.SetActive(full);
    }

    public void ReStartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
