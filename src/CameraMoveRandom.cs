/*
 * Sways the object's local rotation back and forth within a range of pitch and yaw around the pose
 * it had when SetCameraMoveRandom was called. SetCameraMoveRandom records the bounds and picks a
 * first direction via Change; LateUpdate then alternates a moving phase of moveTime seconds with a
 * pause of stopTime seconds, calling Change again after each pause. Check runs every frame,
 * clamping x and y to the bounds and flipping the matching velocity component so the motion
 * bounces back. The z component of the velocity is always zero.
 */
using UnityEngine;

/// <summary>
/// 在一定范围内随机旋转
/// </summary>
public class CameraMoveRandom : MonoBehaviour
{
    
    private float stopTime;      //停止时间
    private float moveTime;      //移动时间
    private float timeCounter1;  //移动时间计时器
    private float timeCounter2;  //停止时间计时器
    private Vector3 rotateVelocity = Vector3.zero;   //旋转速度
    public float rotateSpeed = 0.6f;                //旋转速度

    /// <summary>
    /// Both bounds are stored in 0..360; when min is greater than max the range wraps through 0.
    /// </summary>
    Vector3 minEular = Vector3.zero;    //角度范围下限
    Vector3 maxEular = Vector3.zero;    //角度范围上限

    private bool enable=false;

    void LateUpdate()
    {
        if (enable == false) return;
        // timeCounter1 keeps counting through the pause, so once moveTime is passed the pause
        // branch runs until stopTime more seconds elapse.
        timeCounter1 += Time.deltaTime;
        if (timeCounter1 < moveTime)
        {
            // Rotate takes degrees, so the turn rate is the length of rotateVelocity times
            // rotateSpeed, at most 0.6 degrees per second with the defaults.
            transform.Rotate(rotateVelocity * Time.deltaTime*rotateSpeed);
        }
        else
        {
            timeCounter2 += Time.deltaTime;
            if (timeCounter2 > stopTime)
            {
                Change();
                timeCounter1 = 0;
                timeCounter2 = 0;
            }
        }
        Check();
    }

    void Change()  //改变旋转变量
    {
        stopTime = MyRange.GetRandomFloat(0.5f, 1);
        moveTime = MyRange.GetRandomFloat(4, 10);
        // Both components are drawn positive and the vector is normalized, so each new phase
        // starts turning toward larger angles until Check flips an axis.
        rotateVelocity = new Vector3(MyRange.GetRandomFloat(0.1f, 1), MyRange.GetRandomFloat(0.1f, 1), 0).normalized;
        // An axis whose bounds coincide, as when its angleArea is 0, gets no velocity; the
        // remaining component keeps its normalized share, which is below 1.
        if (minEular.x >= maxEular.x - float.Epsilon && minEular.x <= maxEular.x + float.Epsilon)
            rotateVelocity.x = 0;
        if (minEular.y >= maxEular.y - float.Epsilon && minEular.y <= maxEular.y + float.Epsilon)
            rotateVelocity.y = 0;
    }
    void Check()  //回转判定
    {

        // Unwrapped range, e.g. bounds 10..50: reaching either bound snaps the angle onto it and
        // reverses direction.
        if (minEular.x < maxEular.x)
        {

            if (transform.localEulerAngles.x <= minEular.x)
            {
                rotateVelocity.x = -rotateVelocity.x;
                transform.localEulerAngles = new Vector3(minEular.x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            if (transform.localEulerAngles.x >= maxEular.x)
            {
                rotateVelocity.x = -rotateVelocity.x;
                transform.localEulerAngles = new Vector3(maxEular.x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
        }
        else
        {
            // Wrapped range, e.g. min 355 and max 15: only angles from 15 to 355 are corrected,
            // and the midpoint 185 decides which bound is nearer, so 200 snaps to 355 and 20 snaps
            // to 15.
            if (transform.localEulerAngles.x >= maxEular.x)
            {
                if (transform.localEulerAngles.x <= minEular.x)
                {
                    if (transform.localEulerAngles.x <= minEular.x)
                    {
                        if (transform.localEulerAngles.x >= (minEular.x + maxEular.x) / 2f)
                        {
                            rotateVelocity.x = -rotateVelocity.x;
                            transform.localEulerAngles = new Vector3(minEular.x, transform.localEulerAngles.y, transform.localEulerAngles.z);
                        }
                    }
                    if (transform.localEulerAngles.x >= maxEular.x)
                    {
                        if (transform.localEulerAngles.x <= (minEular.x + maxEular.x) / 2f)
                        {
                            rotateVelocity.x = -rotateVelocity.x;
                            transform.localEulerAngles = new Vector3(maxEular.x, transform.localEulerAngles.y, transform.localEulerAngles.z);
                        }
                    }
                }
            }
        }

        // Same bounce rule for yaw as for pitch above.
        if (minEular.y < maxEular.y)
        {
            if (transform.localEulerAngles.y <= minEular.y)
            {
                rotateVelocity.y = -rotateVelocity.y;
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, minEular.y, transform.localEulerAngles.z);
            }
            if (transform.localEulerAngles.y >= maxEular.y)
            {
                rotateVelocity.y = -rotateVelocity.y;
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, maxEular.y, transform.localEulerAngles.z);
            }
        }
        else
        {
            if (transform.localEulerAngles.y >= maxEular.y)
            {
                if (transform.localEulerAngles.y <= minEular.y)
                {
                    if (transform.localEulerAngles.y <= minEular.y)
                    {
                        if (transform.localEulerAngles.y >= (minEular.y + maxEular.y) / 2f)
                        {
                            rotateVelocity.y = -rotateVelocity.y;
                            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, minEular.y, transform.localEulerAngles.z);
                        }
                    }
                    if (transform.localEulerAngles.y >= maxEular.y)
                    {
                        if (transform.localEulerAngles.y <= (minEular.y + maxEular.y) / 2f)
                        {
                            rotateVelocity.y = -rotateVelocity.y;
                            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, maxEular.y, transform.localEulerAngles.z);
                        }
                    }
                }
            }
        }
    }

    float Get0To360(float angle)
    {
        // Adds 360 until non-negative, then wraps: -10 becomes 350 and 370 becomes 10.
        for (; angle < 0; angle += 360) ;
        return angle % 360;


    }

    /// <summary>
    /// Bounds are the current local angle plus and minus angleArea per axis, with angleArea.z
    /// ignored; with y at 30 and an area of 20, yaw swings between 10 and 50.
    /// </summary>
    public void SetCameraMoveRandom(Vector3 angleArea)
    {
        enable = true;
        Vector3 oriAngle = transform.localEulerAngles;
        minEular.x = Get0To360(oriAngle.x - angleArea.x);
        maxEular.x = Get0To360(oriAngle.x + angleArea.x);
        minEular.y = Get0To360(oriAngle.y - angleArea.y);
        maxEular.y = Get0To360(oriAngle.y + angleArea.y);
        Change();
    }
    public void StopCameraMoveRandom()
    {
        // Leaves the rotation where it is; a later SetCameraMoveRandom rebuilds the bounds around
        // that pose.
        enable = false;
    }
}
