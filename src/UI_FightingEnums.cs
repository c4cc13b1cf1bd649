/// <summary>
/// The fight HUD's pop-up hints; each maps to one UI_Fighting_HintsShowAndClose of
/// UI_Fighting_HintsCtrl. The Sub* hints carry a number label.
/// </summary>
public enum HintsType
{
    WeiJiZhong,
    KeGongJi,
    XuanYun,
    TuCi,
    KuSuDian,
    SanLianJi,
    CriticalStrikes,
    GuaCa,
    ShanBiHaoJin,
    GeDangGongPo,
    SubShield,
    SubAIBlood,
    SubMyBlood,
    SwipeToStrike
}

/// <summary>
/// HUD layouts: the full fight controls, the blood bars only, the skip button of the
/// transition, or nothing.
/// </summary>
public enum UIPlayingCurrentWindow
{
    FightingWindow,
    JustBloodWindow,
    SkipUI,
    ShowNothing
}

/// <summary>
/// The one fight button the tutorial leaves usable; Null leaves none, All_Recover all.
/// </summary>
public enum CenterOnButton
{
    Null,
    Shield,
    AvoidLeft,
    AvoidRight,
    All_Recover
}

/// <summary>
/// Prompts of the tutorial level, in the order they come.
/// </summary>
public enum FightingTutorialState
{
    ShowShieldDefense,
    ShieldDefensWaitDizzy,
    Stage1Dizzying,
    Stage2SwordDefend1,
    Stage2SwordDefend2,
    Stage2CanAttack,
    Stage3SheildDefendKick,
    Stage3DodgeAvoidLeft,
    Stage3DodgeAvoidRight,
    Stage3GreatJobAttackFree,
    Stage4SlashAgain
}

/// <summary>
/// What the swipe prompt (UI_FightingTuCi) shows. Null must stay 0: it is the prompt's start state.
/// </summary>
public enum ShowFightingTuCi
{
    Null = 0,
    ShowArrow,
    ShowMiddleCircle,
    Hide
}

/// <summary>
/// Buttons of the pause menu (UI_FightingGamePause).
/// </summary>
public enum GamePauseButton
{
    Continue,
    Quit,
    Close,
    Setting,
    Retry
}
