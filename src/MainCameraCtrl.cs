using UnityEngine;

/// <summary>
/// The fight camera. It places the camera at the GameRegionPos places and drives its helpers on
/// the same object: CameraShake for hits, CameraMove for the dodge glides and the swing nudge, and
/// CameraMoveRandom for the idle sway.
/// </summary>
[RequireComponent(typeof(Camera))]
public class MainCameraCtrl : MonoBehaviour
{
    public CameraShake cameraShake;
    public CameraMoveRandom cameraRandomMove;
    public CameraMove cameraMove;

    // Shakes by hit: light for a parried blow, harder for a wound and a must-kill. The stalemate
    // shake has no decay, so it lasts until StopShake.
    static CameraShakePara shakeLight = new CameraShakePara(0.1f, 0.5f, 0.2f, 0.2f);
    static CameraShakePara shakeHurt = new CameraShakePara(0.2f, 0.5f, 0.2f, 0.2f);
    static CameraShakePara shakeMustKill = new CameraShakePara(0.3f, 0.5f, 0.2f, 0.2f);
    static CameraShakePara shakeStalement = new CameraShakePara(0.05f, 0f, 0f, 0.2f);

    /// <summary>
    /// While the fight waits to begin the camera sways idly, as in the menus; elsewhere it holds.
    /// </summary>
    public void SetCameraPosAndAngle(CameraPos cameraPos)
    {
        cameraRandomMove.StopCameraMoveRandom();
        switch (cameraPos)
        {
            case CameraPos.BattleReadyPos:
                transform.position = GameRegionPos.cameraBattleReadyPos;
                transform.eulerAngles = GameRegionPos.cameraBattleReadyRot;
                cameraRandomMove.SetCameraMoveRandom(new Vector3(0, 4, 0));
                break;
            case CameraPos.TransitionPos:
                transform.position = GameRegionPos.cameraTransitionPos;
                transform.eulerAngles = GameRegionPos.cameraTransitionRot;
                break;
            case CameraPos.FightingPos:
                transform.position = GameRegionPos.cameraColosseoFightingPos;
                transform.eulerAngles = GameRegionPos.cameraColosseoFightingAngle;
                break;
        }
    }

    /// <summary>
    /// Retry calls this to put the camera at rest; nothing reads the state, so it does nothing.
    /// </summary>
    public void SetCurrentCameraState(CameraState cameraState)
    {
    }

    /// <summary>
    /// Callers pass CameraState.Shake.
    /// </summary>
    public void SetCurrentCameraState(CameraState cameraState, CameraShakeType shakeType)
    {
        cameraShake.SetShakePara(GetShakePara(shakeType));
        cameraShake.Shake(cameraShake.transform.position, cameraShake.transform.eulerAngles);
    }

    public void SetCurrentCameraState(CameraState cameraState, CameraMoveType moveType)
    {
        switch (cameraState)
        {
            case CameraState.MoveAway:
                cameraMove.SetCameraMovePara(GetMovePara(moveType == CameraMoveType.Avoid_MoveLeft ? -1f : 1f));
                cameraMove.MoveCamera();
                break;
            case CameraState.MoveBack:
                cameraMove.RebackCamera();
                break;
        }
    }

    /// <summary>
    /// A swing nudges the camera the way of the swipe; it glides back to where it stood.
    /// </summary>
    public void SetCameraMoveInterface(FingerGestures.SwipeDirection dir)
    {
        Vector2 swipe = Vector2.zero;
        switch (dir)
        {
            case FingerGestures.SwipeDirection.Left: swipe = new Vector2(-1f, 0f); break;
            case FingerGestures.SwipeDirection.Right: swipe = new Vector2(1f, 0f); break;
            case FingerGestures.SwipeDirection.Up: swipe = new Vector2(0f, 1f); break;
            case FingerGestures.SwipeDirection.Down: swipe = new Vector2(0f, -1f); break;
            case FingerGestures.SwipeDirection.UpLeft: swipe = new Vector2(-1f, 1f).normalized; break;
            case FingerGestures.SwipeDirection.UpRight: swipe = new Vector2(1f, 1f).normalized; break;
            case FingerGestures.SwipeDirection.DownLeft: swipe = new Vector2(-1f, -1f).normalized; break;
            case FingerGestures.SwipeDirection.DownRight: swipe = new Vector2(1f, -1f).normalized; break;
            default: return;
        }
        Transform cam = cameraMove.transform;
        CameraMovePara para = new CameraMovePara();
        para.destPos = cam.position;
        para.initPos = cam.position + (cam.right * swipe.x + cam.up * swipe.y) * cameraMove.moveDistance;
        para.moveSmooth = cameraMove.smooth;
        para.moveTrajectory = CameraMoveTrajectory.Sin;
        para.enableRotate = false;
        cameraMove.SetCameraMovePara(para);
        cameraMove.MoveCamera();
    }

    /// <summary>
    /// Stops a shake and puts the camera back where the shake began.
    /// </summary>
    public void StopShake()
    {
        cameraShake.StopShake();
        cameraShake.transform.position = cameraShake.originPosition;
        cameraShake.transform.eulerAngles = cameraShake.originRotation;
    }

    public void StopAnimation()
    {
        if (animation != null)
        {
            animation.Stop();
        }
    }

    /// <summary>
    /// Nothing in the game turns the drag view on; retry turns it off. There is no drag view here.
    /// </summary>
    public void EnableDragView(bool enable)
    {
    }

    static CameraShakePara GetShakePara(CameraShakeType shakeType)
    {
        switch (shakeType)
        {
            case CameraShakeType.MyBeHurt: return shakeHurt;
            case CameraShakeType.MustKill: return shakeMustKill;
            case CameraShakeType.Stalement: return shakeStalement;
            default: return shakeLight;
        }
    }

    /// <summary>
    /// A dodge glide: moveDistance along CameraMove's axis (negative side for the left dodge),
    /// turning by its rotateEuler when its enableRotate is set.
    /// </summary>
    CameraMovePara GetMovePara(float side)
    {
        Transform cam = cameraMove.transform;
        Vector3 axis = cam.right;
        switch (cameraMove.moveDir)
        {
            case CameraMoveDir.Y: axis = cam.up; break;
            case CameraMoveDir.Z: axis = cam.forward; break;
        }
        CameraMovePara para = new CameraMovePara();
        para.initPos = cam.position;
        para.destPos = cam.position + axis * cameraMove.moveDistance * side;
        para.moveSmooth = cameraMove.smooth;
        para.moveTrajectory = cameraMove.cameraMoveTrajectory;
        para.enableRotate = cameraMove.enableRotate;
        para.initEulerAngles = cam.eulerAngles;
        para.destEulerAngles = cam.eulerAngles + cameraMove.rotateEuler * side;
        return para;
    }
}
