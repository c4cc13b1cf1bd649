/*
 * Shakes the object around a stored pose with a jitter whose size decays to zero, then restores
 * that pose and turns itself off. SetShakePara stores tuning, Shake copies it into working values
 * and starts, and LateUpdate consumes those working values each frame.
 */
using System;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Vector3 originPosition;  //初始位置
    public Vector3 originRotation;  //初始角度
    public float shake_decay = 0.5f;	//幅度衰减
    public float shake_intensity = 0.3f;	//幅度

    public float shake_decay_decay = 0.2f;	//衰减的衰减
    public float shake_rotation_intensity = 0.2f; //角度系数
    private float shake_decay_temp;		//幅度衰减系数(暂存)
    private float shake_intensity_temp;	//幅度范围系数(暂存)
    public bool enableShake = false;			  //是否启用摇晃

    void LateUpdate()
    {
        if (enableShake == false) return;
        // Skips near-zero frames such as those with time scale 0, so a paused game keeps its last
        // jitter frame and the decay does not advance.
        if (Time.deltaTime < 0.001f) return;

        if (shake_intensity_temp > 0)
        {

            // Each frame picks a fresh offset inside a sphere of radius intensity and tilts each
            // axis by up to intensity times shake_rotation_intensity degrees.
            transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity_temp;
            transform.eulerAngles = new Vector3(originRotation.x + UnityEngine.Random.Range(-shake_intensity_temp, shake_intensity_temp) * shake_rotation_intensity,
                originRotation.y + UnityEngine.Random.Range(-shake_intensity_temp, shake_intensity_temp) * shake_rotation_intensity,
                originRotation.z + UnityEngine.Random.Range(-shake_intensity_temp, shake_intensity_temp) * shake_rotation_intensity);
            // Intensity drops by the decay rate per second while the decay rate itself shrinks by
            // shake_decay_decay of itself per second, so with the defaults 0.3 and 0.5 the shake
            // lasts a little over 0.6 seconds.
            shake_intensity_temp -= shake_decay_temp * Time .deltaTime;
            shake_decay_temp -= shake_decay_decay * shake_decay_temp * Time.deltaTime;
            if (shake_decay_temp < 0)
            {
                shake_decay_temp = 0;
            }

            if (shake_intensity_temp <= 0)
            {
                transform.position = originPosition;
                transform.eulerAngles = originRotation;
                enableShake = false;
            }

        }
    }

    public void SetShakePara(CameraShakePara para)
    {
            shake_decay = para.shake_decay;
            shake_intensity = para.shake_intensity;
            shake_decay_decay = para.shake_decay_decay;
            shake_rotation_intensity = para.shake_rotation_intensity;
    }

    public void Shake(Vector3 pos, Vector3 angle)
    {
        originPosition = pos;
        originRotation = angle;

        // SetShakePara changes take effect only at the next Shake, since the working copies are
        // taken here.
        shake_intensity_temp = shake_intensity;
        shake_decay_temp = shake_decay;
        enableShake = true;
    }



    public void StopShake()
    {
        // Does not restore originPosition or originRotation; the transform keeps the last jittered
        // pose.
        enableShake = false;
    }

}
