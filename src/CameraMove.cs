/*
 * Moves the object from a start pose to a target pose over time, with the per-frame work in
 * LateUpdate reading one shared CameraMoveData instance. A caller fills that instance through
 * SetCameraMovePara, which leaves moveEnable untouched, then starts the run with MoveCamera;
 * StopMove pauses it in place and RebackCamera reverses it from the current progress. Progress
 * currentTpos climbs from 0 by smooth per second and is shaped by a trajectory before feeding
 * Vector3.Lerp, and once it reaches 1 the pose is snapped to the target and movement switches
 * itself off.
 */
using UnityEngine;

/// <summary>
/// State of one move; LateUpdate writes only currentTpos and moveEnable here, everything else comes
/// from the setters.
/// </summary>
public class CameraMoveData
{
    public Vector3 initPos;   //起始位置
    public Vector3 DesPos;    //目的坐标
    public bool moveEnable;   //移动使能
    public float currentTpos; //比较时间变量，范围0~1
    public float smooth = 1.5f;  //移动速度系数
    public CameraMoveTrajectory cameraMoveTrajectory;    //移动轨迹
    public Vector3 initRot;      //起始角度
    public Vector3 DesRot;       //目的角度
    public bool rotateEnable;    //角度移动使能
    public CameraMoveTrajectory cameraRotateTrajectory;  //角度移动轨迹

}
/// <summary>
/// 摄像机运动
/// </summary>
public class CameraMove : MonoBehaviour
{
    public CameraMoveTrajectory cameraMoveTrajectory;  //移动轨迹
    public CameraMoveDir moveDir;    //移动轴向
    public float moveDistance = 0.2f;  //移动范围
    public float smooth = 1.5f;  //移动速度系数
    public bool enableRotate;   //是否启用自动旋转
    public Vector3 rotateEuler = Vector3.zero;   //移动到的角度
    public CameraMoveTrajectory cameraRotateTrajectory;  //角度移动轨迹
    public CameraMoveData cameraMoveData;

    private void Start()
    {
        // Start replaces any Inspector-set data with a fresh instance, and the setters below all
        // work on this object.
        cameraMoveData = new CameraMoveData();
    }
    private void LateUpdate()
    {
        if (cameraMoveData.moveEnable == false) return;
        //移动摄像机
        if (cameraMoveData.currentTpos < 1)
        {
            // With smooth 1.5 a full run takes about 1 / 1.5 ≈ 0.67 seconds, whatever the
            // distance.
            cameraMoveData.currentTpos += cameraMoveData.smooth * Time.deltaTime;
            float val = cameraMoveData.currentTpos;
            switch (cameraMoveData.cameraMoveTrajectory)
            {
                case CameraMoveTrajectory.Line:
                    break;
                case CameraMoveTrajectory.Sin:
                    // Maps progress 0..1 to 0..90 degrees in radians; sine eases out, e.g. t = 0.5
                    // gives 0.707, so the first half of the time covers most of the path.
                    val = Mathf.Sin(0.017453292f * cameraMoveData.currentTpos * 90);
                    break;
                case CameraMoveTrajectory.Cos:

                    // One minus cosine eases in instead: t = 0.5 gives 0.293.
                    val = 1 - Mathf.Cos(0.017453292f * cameraMoveData.currentTpos * 90);
                    break;

            }
            // Vector3.Lerp clamps its factor to 0..1, so an overshoot of currentTpos past 1 in the
            // final frame still lands on DesPos.
            transform.position = Vector3.Lerp(cameraMoveData.initPos, cameraMoveData.DesPos, val);

            if (cameraMoveData.rotateEnable == true)
            {
                // Rotation restarts from the raw progress so it can follow its own trajectory,
                // independent of the position curve.
                val = cameraMoveData.currentTpos;
                switch (cameraMoveData.cameraRotateTrajectory)
                {
                    case CameraMoveTrajectory.Line:
                        break;
                    case CameraMoveTrajectory.Sin:
                        val = Mathf.Sin(0.017453292f * cameraMoveData.currentTpos * 90);
                        break;
                    case CameraMoveTrajectory.Cos:
                        val = 1 - Mathf.Cos(0.017453292f * cameraMoveData.currentTpos * 90);
                        break;
                }
                transform.eulerAngles = Vector3.Lerp(cameraMoveData.initRot, cameraMoveData.DesRot, val);
            }
        }
        else
        {
            // Snaps to the exact end values, since the last interpolated frame may fall short of
            // them.
            transform.position = cameraMoveData.DesPos;
            cameraMoveData.moveEnable = false;
            if (cameraMoveData.rotateEnable == true)
            {
                transform.eulerAngles = cameraMoveData.DesRot;
            }
        }
    }

    /// <summary>
    /// Keeps currentTpos and both endpoints, so RebackCamera can return from where the motion
    /// stopped.
    /// </summary>
    public void StopMove()  //停止运动
    {
        cameraMoveData.moveEnable = false;
    }

    public void SetCameraMovePara(CameraMovePara cameraMovePara)  //设置摄像机运动参数
    {
        cameraMoveData.currentTpos = 0;
        cameraMoveData.initPos = cameraMovePara.initPos;
        cameraMoveData.smooth = cameraMovePara.moveSmooth;
        cameraMoveData.cameraMoveTrajectory = cameraMovePara.moveTrajectory;
        cameraMoveData.DesPos = cameraMovePara.destPos;
        cameraMoveData.rotateEnable = cameraMovePara.enableRotate;
        cameraMoveData.initRot = cameraMovePara.initEulerAngles;
        cameraMoveData.DesRot = cameraMovePara.destEulerAngles;
    }

    public void RebackCamera()
    {
        // Swaps the ends and mirrors progress so the camera continues from its present spot: on a
        // Line path at t = 0.3 it sits 30% of the way from initPos, and after the swap t = 0.7
        // measured from the old DesPos is the same point.
        cameraMoveData.currentTpos = Mathf.Clamp(1 - cameraMoveData.currentTpos, 0, 1);
        Vector3 tempV3 = cameraMoveData.initPos;
        cameraMoveData.initPos = cameraMoveData.DesPos;
        cameraMoveData.DesPos = tempV3;
        cameraMoveData.moveEnable = true;
        tempV3 = cameraMoveData.initRot;
        cameraMoveData.initRot = cameraMoveData.DesRot;
        cameraMoveData.DesRot = tempV3;

    }
    public void MoveCamera()
    {
        // Restarts from progress 0, so calling it mid-move jumps back to initPos on the next
        // frame.
        cameraMoveData.currentTpos = 0;
        cameraMoveData.moveEnable = true;
    }
}
