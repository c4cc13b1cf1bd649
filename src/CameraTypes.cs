using UnityEngine;

/// <summary>
/// What MainCameraCtrl is doing: resting, shaking, gliding away (a dodge) or gliding back.
/// </summary>
public enum CameraState
{
    Slience,
    Shake,
    MoveAway,
    MoveBack
}

/// <summary>
/// The hits that shake the camera; MainCameraCtrl picks a CameraShakePara for each, the three
/// defend hits sharing one.
/// </summary>
public enum CameraShakeType
{
    SwordDefendSuccess,
    AiShieldDefendSuccess,
    MyShieldDefendSuccess,
    MyBeHurt,
    MustKill,
    Stalement
}

/// <summary>
/// Camera glides: aside with a dodge, and back.
/// </summary>
public enum CameraMoveType
{
    Avoid_MoveLeft,
    Avoid_MoveRight,
    Recover
}

/// <summary>
/// Fixed camera places, from GameRegionPos.
/// </summary>
public enum CameraPos
{
    BattleReadyPos,
    TransitionPos,
    FightingPos
}

/// <summary>
/// Easing of a glide: Line is even, Sin eases out, Cos eases in.
/// </summary>
public enum CameraMoveTrajectory
{
    Line,
    Sin,
    Cos
}

/// <summary>
/// The camera's own axis a glide runs along.
/// </summary>
public enum CameraMoveDir
{
    X,
    Y,
    Z
}

/// <summary>
/// One camera glide, handed to CameraMove.SetCameraMovePara.
/// </summary>
public class CameraMovePara
{
    public Vector3 initPos;
    public Vector3 destPos;
    public float moveSmooth = 1.5f;
    public CameraMoveTrajectory moveTrajectory;
    public bool enableRotate;
    public Vector3 initEulerAngles;
    public Vector3 destEulerAngles;
}

/// <summary>
/// Strength and fading of one shake, handed to CameraShake.SetShakePara.
/// </summary>
public class CameraShakePara
{
    public float shake_decay;
    public float shake_intensity;
    public float shake_decay_decay;
    public float shake_rotation_intensity;

    public CameraShakePara(float intensity, float decay, float decayDecay, float rotationIntensity)
    {
        shake_intensity = intensity;
        shake_decay = decay;
        shake_decay_decay = decayDecay;
        shake_rotation_intensity = rotationIntensity;
    }
}
