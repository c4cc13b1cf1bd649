/*
 * Computes a steering velocity for a Player in two modes. Idle returns zero, and Arrive heads
 * across the XZ plane toward a target, slowing as it nears. SetRunModePara seeds the current
 * velocity from the caller and records a speed type. The caller then runs DoIdleWork or
 * DoArriveWork each step and uses the returned vector. All results live in one
 * MySteeringBehaviorsData object, whose m_dTargetSpeed caps both the Arrive speed and the final
 * velocity.
 */
using UnityEngine;

/// <summary>
/// Inputs read by DoArriveWork: the point to reach, and the Deceleration whose integer value scales
/// how early the approach slows.
/// </summary>
public struct RunModePara_Arrive
{
    public Vector3 target;
    public Deceleration deceleration;
    public MyPlayerBase myself;
    public RunModePara_Arrive(Vector3 _target, Deceleration _deceleration, MyPlayerBase _myself)
    {
        target = _target;
        deceleration = _deceleration;
        myself = _myself;
    }
    public RunModePara_Arrive(RunModePara_Arrive copy)
    {
        target = copy.target;
        deceleration = copy.deceleration;
        myself = copy.myself;
    }
}

public class MySteeringBehaviorsData
{
    public Player m_Player;                      //输出速度该提供调用方（玩家自己）
    public SpeedType m_pCurrentSpeedType;          //当前速度类型
    public float m_dTargetSpeed;                 //目标速度
    public Vector3 m_dCurrentVelocity;           //当前速度
    public float m_dCurrentSpeed;                //当前速度(矢量的Magnitude)
    public RunModePara_Arrive runModePara_Arrive;

    public MySteeringBehaviorsData()
    {

    }

    public MySteeringBehaviorsData(MySteeringBehaviorsData copy)
    {
        m_Player = copy.m_Player;
        m_pCurrentSpeedType = copy.m_pCurrentSpeedType;
        m_dTargetSpeed = copy.m_dTargetSpeed;
        m_dCurrentVelocity = copy.m_dCurrentVelocity;
        m_dCurrentSpeed = copy.m_dCurrentSpeed;
        runModePara_Arrive = new RunModePara_Arrive(copy.runModePara_Arrive);
    }
};

public class MySteeringBehaviors
{
    public MySteeringBehaviorsData m_dMySteeringBehaviorsData;
   
    // ----------------------------------
    // arrive计算用的临时值
    float dist;
    float speed;
    Vector3 ToTarget = new Vector3();
    Vector3 DesiredVelocity = new Vector3();
    // ----------------------------------

    public MySteeringBehaviors(MySteeringBehaviors copy)
    {
        // Only the data object is duplicated. The scratch fields start fresh, because Arrive
        // overwrites them before reading them.
        m_dMySteeringBehaviorsData = new MySteeringBehaviorsData(copy.m_dMySteeringBehaviorsData);
    }
    public MySteeringBehaviors(Player player)
	{
        m_dMySteeringBehaviorsData = new MySteeringBehaviorsData();
        // The speed type stays Null until SetRunModePara or SetCurrentMaxSpeed picks one, and
        // m_dTargetSpeed starts at 0.
        m_dMySteeringBehaviorsData.m_pCurrentSpeedType = SpeedType.Null;
        m_dMySteeringBehaviorsData.m_Player = player;
    }

    // 根据运动模式设置当前速度类型
    public void SetRunModePara(run_mode _currentRunMode, object Param, Vector3 currentVelocity)
    {
        m_dMySteeringBehaviorsData.m_dCurrentVelocity = currentVelocity;          //当前速度是由当前Player传过来的
        // Arrive selects Walk and Idle selects Null. Other modes leave the speed type unchanged,
        // though the velocity above is still stored.
        switch (_currentRunMode)
        {
            case run_mode.Arrive:
                SetCurrentMaxSpeed(SpeedType.Walk);
                break;
            case run_mode.Idle:
                SetCurrentMaxSpeed(SpeedType.Null);
                break;
            default:
                break;
        }
    }

    public Vector3 DoIdleWork()
    {
        m_dMySteeringBehaviorsData.m_dCurrentVelocity = Idle();
        return m_dMySteeringBehaviorsData.m_dCurrentVelocity;
    }

    public Vector3 DoArriveWork(Vector3 playerCurrentPosition)
    {
        // Arrive returns desired minus current velocity, so adding it sets the velocity to the
        // desired one outside the arrival radius. Inside the radius it adds zero, the previous
        // velocity is kept, and then the cap is applied.
        m_dMySteeringBehaviorsData.m_dCurrentVelocity += Arrive(m_dMySteeringBehaviorsData.runModePara_Arrive.target,
                                                                m_dMySteeringBehaviorsData.runModePara_Arrive.deceleration,
                                                                playerCurrentPosition);
        TruncateVelocity();                             //最终获取一个合适的速度
        return m_dMySteeringBehaviorsData.m_dCurrentVelocity;
    }

    private void TruncateVelocity ()
    {
        // Rescales only when the magnitude exceeds m_dTargetSpeed, keeping the direction. For
        // example, (3,0,4) has speed 5 and with a target of 2 becomes (1.2,0,1.6). A target of 0
        // turns any nonzero velocity to zero.
        m_dMySteeringBehaviorsData.m_dCurrentSpeed = m_dMySteeringBehaviorsData.m_dCurrentVelocity.magnitude;
        if (m_dMySteeringBehaviorsData.m_dCurrentSpeed > m_dMySteeringBehaviorsData.m_dTargetSpeed)
        {
            m_dMySteeringBehaviorsData.m_dCurrentVelocity = m_dMySteeringBehaviorsData.m_dCurrentVelocity * 
                                                            m_dMySteeringBehaviorsData.m_dTargetSpeed /
                                                            m_dMySteeringBehaviorsData.m_dCurrentSpeed;
        }
    }

	public void SetCurrentMaxSpeed(SpeedType speedType)            //设置当前速度类型
	{
		// Only the type is stored; no case changes m_dTargetSpeed.
		m_dMySteeringBehaviorsData.m_pCurrentSpeedType = speedType;
        switch(speedType)
        {
            case SpeedType.Null:
                break;
            case SpeedType.Walk:
                break;
            default: 
                break;
        }
	}

    // 两种SteeringBehavior模式 Idle没有运动，Arrive是从A点到达B点
    private Vector3 Idle()
    {
        return Vector3.zero;
    }

    private Vector3 Arrive(Vector3 target, Deceleration deceleration, Vector3 playerCurrentPosition)
    {
        ToTarget = target - playerCurrentPosition;
        ToTarget.y = 0;                                               //y = 0 表示平面移动(平面减速运动)
        dist = ToTarget.magnitude;                                    //两者之间的距离
        // Outside the radius, speed is the distance divided by (int)deceleration × 0.3, capped at
        // m_dTargetSpeed. For example, distance 6 with a deceleration value of 2 gives 6 / 0.6 =
        // 10, which is capped to 4 for a target speed of 4. Within the radius no force is applied.
        if (dist > ParamLoader.arriveDisRadius)
        {
            speed = dist / ((int)deceleration * 0.3f);          //距离大于arriveDisRadius时才继续减速靠近
            speed = Mathf.Min(speed, m_dMySteeringBehaviorsData.m_dTargetSpeed);
            // Dividing by dist turns ToTarget into a unit direction. dist is positive here
            // whenever arriveDisRadius is non-negative.
            DesiredVelocity = ToTarget * speed / dist;                //    当前到目的地间距避免误差
            return DesiredVelocity - m_dMySteeringBehaviorsData.m_dCurrentVelocity;
        }
        return Vector3.zero;
    }
}
