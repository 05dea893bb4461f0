using PreviewLabs;

/// <summary>
/// The player's settings, kept in the save.
/// </summary>
public class SetManager
{
    static SetManager instance;

    public static SetManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SetManager();
            }
            return instance;
        }
    }

    public bool SoundMute { get { return PlayerPrefs.GetInt("SoundMute", 0) == 1; } set { PlayerPrefs.SetInt("SoundMute", value ? 1 : 0); } }

    public bool UseMirrors { get { return PlayerPrefs.GetInt("UseMirrors", 1) == 1; } set { PlayerPrefs.SetInt("UseMirrors", value ? 1 : 0); } }

    /// <summary>A CameraType value.</summary>
    public int CameraType { get { return PlayerPrefs.GetInt("CameraType", (int)global::CameraType.Back); } set { PlayerPrefs.SetInt("CameraType", value); } }

    /// <summary>0 tilt, 1 buttons, 2 wheel.</summary>
    public int ControlType { get { return PlayerPrefs.GetInt("ControlType", 1); } set { PlayerPrefs.SetInt("ControlType", value); } }

    /// <summary>
    /// Shows or hides the mirrors of the car in the running race.
    /// </summary>
    public void SetUseMirrors(bool use)
    {
        GameMgr.Instance.lineCarControl.mirrors.SetActive(use);
    }
}
