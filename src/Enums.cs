/*
 * Shared enumerations for alerts, control modes, pages, rewards, sign-in, social links, cameras,
 * menus, game and scene states, triggers, instructions and train signals.
 */
using UnityEngine;

public enum AlertType
{
    None,
    Quit,
    Rate,
    Share
}

public enum ControlMode
{
	/// <summary>
	/// simple is set to 1, so touch is 2 and no member has the value 0.
	/// </summary>
	simple=1,
	touch,
    
}

public enum ReachedPage
{
    None,
    Menu,
    InGame,
    LevelComplete,
    LevelFail,
    Others
}

/// <summary>
/// Passed to AdsManager.Instance.ShowRewardedVideo: the Free500 button sends Coins, DoubleCoins
/// sends DoubleReward, and the resume panel's Watch sends WatchToResume.
/// </summary>
public enum RewardType
{
    None,
    Coins,
    Unlock,
    WatchToResume,
    DoubleReward,
    coins1000
}

public enum SignInEvent
{
	None,
	LeaderBoard,
	Achievement
}

public enum SocialEnumType
{
    Like,
    Subscribe,
    Follow,
    Istagram
}

/// <summary>
/// The comma after BridgeView_2 is allowed and adds no member.
/// </summary>
public enum e_CAMERA_MODE
{
    InitialView,
    FreeHandView,
    DriverView,
    StationView,
    CrashView,
    LevelCompleteView,
    BridgeView_1,
    TrainFullView,
    FrontView,
    BridgeView_2,
}

public enum eMENU_STATE
{
    Menu,
    Settings,
    Store,
    Shop,
    TrainSelection,
    LevelSelection,
    InititalAniamtion,
    ExitPopUp,
    Share,
    Rate,
    UnlockLevelsPopUp,
    UnlockTrainsPopUp
}

public enum eDIRECTION_TO_CHANGE
{
    None,
    Left,
    Right
}

/// <summary>
/// Values are implicit from 0, so InitialDelay is 0 and None is 12. Inserting or reordering members
/// shifts every later value.
/// </summary>
public enum eGAME_STATE
{
    InitialDelay,
    GamePlay,
    LevelComplete,
    LevelFailed,
    Pause,
    Station,
    Crash,
    Instruction,
    ExitPopUp,
    Share,
    ShareTrain,
    Rate,
    None
}

public enum eCURRENT_SCENE
{
    Menu,
    TrainSelection,
    LevelSelection,
    GamePlay
}

public enum eTRIGGER_STATE
{
    None,
    SpeedLimiter,
    Horn,
    HornGateClose,
    DirectionChangeEnable,
    StationStop,
    DirectionChangeDisable,
    AITrainStart,
    AICarStart,
    TrainSignalAlert,
    TrainSignalAlertExit,
    LeftTrainStationTrigger,
    RightTrainStationTrigger,
    StaticCameraEntry,
    StaticCameraExit
}

public enum e_INSTRUCTION_STATE
{
    NoInstruction,
    Accelration,
    Break,
    CameraButton,
    CameraFreeHandMode,
    CameraDriverMode,
    Horn,
    ChangeDirection_Left,
    ChangeDirection_Right,
    Speed,
    XpPoints,
    TimeForLevels,
    SpeedLimit,
    ChangeDirection,
    Signals
}

public enum e_INSTRUCTION_TRIGGER
{
    SpeedTrigger,
    ChangeDirectionLeft_Trigger,
    ChangeDirectionRight_Trigger,
    HornTrigger,
    StationStopTrigger,
    AITrainSignalTrigger,
    NoTrigger
}

public enum e_TRAINSELECTIONPAGE_sSTATE
{
    Animating,
    ButtonEnabled
}

public enum e_TRAIN_SIGNAL
{
    Red,
    Green,
    Yellow
}
