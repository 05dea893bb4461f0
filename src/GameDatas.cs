/*
 * Declares the shared enums that presenters and managers use to name UI button events, AI modes,
 * camera slots, items, free rewards, game states, input sources, car levels and in-game control
 * events. Camera and control choices are stored as plain ints elsewhere, so the numeric order of
 * some members matters.
 */
using UnityEngine;

/// <summary>
/// Each presenter switches on these values in Execute, so one value can drive different actions on
/// different panels.
/// </summary>
public enum ViewEvent
{
    Restart,
    Continue,
    Map,
    SelectCar,
    SelectMap,
    DetailCarsinfo,

    Menu,
    EnterGame,
    Continue2,
    LoadScene,

    MaxPlayer,

    Car1,
    Car2,
    Car3,
    Car4,
    Car5,
    Car6,
    Car7,
    Car8,
    Car9,
    Car10,
    Back2Last,
    Back2Main,
    //Over
    UpdateOverInfo,
    Rank,
    Achievement,
    Game1,
    Game2,
    Rate,
    Share,
    FreeCoins,
    /// <summary>
    /// Pause
    /// </summary>
    Resume,
    Sound,
    Mirrors,
    CameraChange,
    ControlChange,
    Level,
    Back,
    Next,
    PreCar,
    NextCar,
    BuyCar,
    ColorRest,
    ShowColor,
    ChangeColor,
    ApplyColor,
    Upgrade,
    Bonus,
    OpenShop,
    Set,
    ShowSign,
    Sign,
    Left,
    Right,
    Brake,
    Throttle,
    Pause,
    Full,
    Horn,
    SelectedMap,
    SelectedType,
    Locked,
    Exit,
    MoreGame,
    Shop,
}

public enum AIType
{
    Vertical,
    Chanage,
}

public enum CameraType
{
    /// <summary>
    /// SetDefCamera compares stored ints against these casts: Left is 0, Right 1, Center 2, Back 3
    /// and Forward 4, so reordering changes what saved settings select.
    /// </summary>
    Left, Right, Center, Back, Forward
}

public enum ItemType
{
    Ring, Mirror, Spoiler
}

public enum Free
{
    FreeCoins,FreeLife
}

public enum GameStateWLT
{
    NONE,
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER,
}

public enum InputType
{
    Keyboard,
    Mobile
}

public enum CarLevel
{
    A,
    B,
    S
}

public enum GameState
{
    HOME,
    CARSSELECT,
    PAUSE,
    OVER,
    PLAY,
    LEVEL
}

public enum GameViewEvent
{
    Throttle,
    Full,
    Brake,
    Pause,
    Retry,
    Left,
    Right,
    Horn,
    ChangeCamera,
}
