/*
 * Plain containers for one player's movement state: run parameters, rotation parameters, and the
 * PlayerData object that groups them with the steering helper, the move state machine and the
 * loaded properties. The two structs are changed through their methods on PlayerData's fields.
 * This works because a field, unlike a property, hands the method the stored value rather than a
 * copy. Each type has a copy constructor for duplicating state.
 */
using UnityEngine;

public struct PlayerRunPara
{
    public run_mode currentRunMode;          //run_mode是枚举类型，固定死的
    public Vector3 m_dDesPosition;
    public float m_dCurrentSpeed;             //当前速度大小
    public Vector3 m_vVelocity;     //当前速度矢量

    public PlayerRunPara(run_mode _currentRunMode, Vector3 _DesPosition, float _CurrentSpeed, Vector3 _Velocity)
    {
        currentRunMode = _currentRunMode;
        m_dDesPosition = _DesPosition;
        m_dCurrentSpeed = _CurrentSpeed;
        m_vVelocity = _Velocity;
    }

    public PlayerRunPara(PlayerRunPara copy)
    {
        currentRunMode = copy.currentRunMode;
        m_dDesPosition = copy.m_dDesPosition;
        m_dCurrentSpeed = copy.m_dCurrentSpeed;
        m_vVelocity = copy.m_vVelocity;
    }

    public void SetVelocty(Vector3 velocity)
    {
        m_vVelocity = velocity;                //设置当前速度矢量
        m_dCurrentSpeed = velocity.magnitude;  //设置当前速度矢量的模长（speed）
    }

    public void SetDestination(Vector3 DesPosition)
    {
        m_dDesPosition = DesPosition;
    }

    public void SetRunMode(run_mode runMode)
    {
        currentRunMode = runMode;
    }
}

/// <summary>
/// destAngle is the yaw that Player.RotateDeltaTime turns toward. m_dMaxTurnRate is multiplied by
/// the frame time there to cap each turn step.
/// </summary>
public struct PlayerRotatePara
{
    public Vector3 heading;								//	指向性
    public float predictAngle;							//	预测角度
    public float destAngle;                             //  目标角度
    public float m_dMaxTurnRate;						//	最大转动速度

    public PlayerRotatePara(float _predictAngle, float _destAngle, float _dMaxTurnRate)
    {
        predictAngle = _predictAngle;
        destAngle = _destAngle;
        m_dMaxTurnRate = _dMaxTurnRate;
        // heading stays zero until Player.Heading computes it from the transform's yaw.
        heading = new Vector3(0, 0, 0);
    }

    public PlayerRotatePara(PlayerRotatePara copy)
    {
        heading = copy.heading;
        predictAngle = copy.predictAngle;
        destAngle = copy.destAngle;
        m_dMaxTurnRate = copy.m_dMaxTurnRate;
    }

    public void SetDestRotation(float _destAngle)
    {
        destAngle = _destAngle;
    }

    public void SetPredictAngle(float _predictAngle)
    {
        predictAngle = _predictAngle;
    }
}

public class PlayerData
{
    public MySteeringBehaviors steering;            // Player的转向行为
    public PlayerRotatePara m_pRotatePara;          //旋转参数
    public PlayerRunPara m_pRunPara;                //跑步参数
    public PlayerMoveControlParameter m_pMoveParameter;   //玩家移动控制参数
    public SimpleStateMachine<Player> m_pPlayerMoveMachine;       //玩家移动状态机
    public PropertiesBase m_dPlayerProperties;
    public PlayersGeneratePara playerGeneratePara;

    public PlayerData()
    {
    }

    public PlayerData(PlayerData copy)
    {
        steering = new MySteeringBehaviors(copy.steering);
        m_pRotatePara = new PlayerRotatePara(copy.m_pRotatePara);
        m_pRunPara = new PlayerRunPara(copy.m_pRunPara);
        m_pMoveParameter = new PlayerMoveControlParameter(copy.m_pMoveParameter);
        // The steering object and both structs are duplicated, but the state machine is shared by
        // reference, so both PlayerData objects drive the same one.
        m_pPlayerMoveMachine = copy.m_pPlayerMoveMachine;
    }
}
