/*
 * MonoBehaviour wrapping one fighter, either player or AI. InitPlayer builds its PlayerData, loads
 * its properties and asks the asset loader to spawn its model. Each tick an owner calls MyUpdate,
 * which updates the MyPlayerBase character and then the movement state machine. SetCurrentRunMode
 * switches that machine between the Idle, Arrive and AppointVel states. The movement helpers move
 * and turn the transform from the velocity and target angle stored in m_dPlayerData.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public PlayerData m_dPlayerData;
    public AnimationCtrl animationCtrl;
    public PlayersEffectCtrl playerEffectCtrl;
    public Transform transformMiddleFront;  //玩家中间紧贴的点
    public Transform transformShieldPoint;  //玩家盾牌防御的地方
    public MyPlayerBase m_player;  //表现当前玩家，通过继承MyPlayerBase得到

    private Vector3 addTransform = Vector3.zero;

    float maxRotation;                //最大可转动角度
    float currentRotation;            //当前旋转值
    float rotate;
    float angle;

    RunModePara_Arrive tempArrivePara;

    /// <summary>
    /// Builds a pipe-separated list of part/asset pairs. The head entry is fixed, and the other
    /// four names come from ResourceString.EquipmentsName indexed by the equipment IDs, so each ID
    /// must be a valid index there.
    /// </summary>
    public static string GetPlayerConfig(PropertiesBase playerProperties)
    {
        string configString = "Player|head|player_head_01";
        configString += "|armor|" + ResourceString.EquipmentsName[playerProperties.armorID];
        configString += "|helmet|" + ResourceString.EquipmentsName[playerProperties.helmetID];
        configString += "|shield|" + ResourceString.EquipmentsName[playerProperties.shieldID];
        configString += "|sword|" + ResourceString.EquipmentsName[playerProperties.weaponID];
        return configString;
    }

    // 实例化玩家或AI，和其出现的位置
    public void GeneratePlayer(bool isAI)
    {
        // Both branches fill the same fields and differ only in the spawn position, the rotation
        // and the isAI flag. isFinish and currentProgress are reset to false and 0 before the
        // parameters go to CreatePlayer.
        if (!isAI)
        {
            m_dPlayerData.playerGeneratePara.playerConfig = GetPlayerConfig(m_dPlayerData.m_dPlayerProperties);
            m_dPlayerData.playerGeneratePara.initPos = GameRegionPos.PlayerFightingPos;
            m_dPlayerData.playerGeneratePara.initRot = GameRegionPos.PlayerFightingRot;
            m_dPlayerData.playerGeneratePara.parent = this.transform;
            m_dPlayerData.playerGeneratePara.animationType = animation_type.Move_Stance;
            m_dPlayerData.playerGeneratePara.animationCtrl = animationCtrl;
            m_dPlayerData.playerGeneratePara.player = this;
            m_dPlayerData.playerGeneratePara.isAI = false;
            m_dPlayerData.playerGeneratePara.isFinish = false;
            m_dPlayerData.playerGeneratePara.currentProgress = 0;
            m_dPlayerData.playerGeneratePara.PropertiesBase = m_dPlayerData.m_dPlayerProperties;
            GamePlayingCtrl.GetInstance().loadingAssetManager.CreatePlayer(m_dPlayerData.playerGeneratePara);
        }
        else
        {
            m_dPlayerData.playerGeneratePara.playerConfig = GetPlayerConfig(m_dPlayerData.m_dPlayerProperties);
            m_dPlayerData.playerGeneratePara.initPos = GameRegionPos.AIFightingPos;
            m_dPlayerData.playerGeneratePara.initRot = GameRegionPos.AIFightingRot;
            m_dPlayerData.playerGeneratePara.parent = this.transform;
            m_dPlayerData.playerGeneratePara.animationType = animation_type.Move_Stance;
            m_dPlayerData.playerGeneratePara.animationCtrl = animationCtrl;
            m_dPlayerData.playerGeneratePara.player = this;
            m_dPlayerData.playerGeneratePara.isAI = true;
            m_dPlayerData.playerGeneratePara.isFinish = false;
            m_dPlayerData.playerGeneratePara.currentProgress = 0;
            m_dPlayerData.playerGeneratePara.PropertiesBase = m_dPlayerData.m_dPlayerProperties;
            GamePlayingCtrl.GetInstance().loadingAssetManager.CreatePlayer(m_dPlayerData.playerGeneratePara);
        }
    }

    // 玩家的初始化
    public void InitPlayer(bool isAI)
    {
        // A fresh PlayerData replaces any previous one, so every movement and rotation value
        // restarts here.
        m_dPlayerData = new PlayerData();
        if (isAI)
        {
            m_dPlayerData.m_dPlayerProperties = PlayerPropertiesLoad.GetCurrentAIInfo();
            // 把目标玩家的角色字职设为 Ai
            m_dPlayerData.m_dPlayerProperties.isAI = true;
        }
        else
        {
            m_dPlayerData.m_dPlayerProperties = PlayerPropertiesLoad.GetPlayerInfo();
            m_dPlayerData.m_dPlayerProperties.isAI = false;
        }
        m_dPlayerData.steering = new MySteeringBehaviors(this);
        m_dPlayerData.m_pRunPara = new PlayerRunPara(run_mode.Idle, Vector3.zero, 0, Vector3.zero);
        // Starts at angle 0 with a turn rate of 500, which RotateDeltaTime multiplies by the frame
        // time to cap each turn step.
        m_dPlayerData.m_pRotatePara = new PlayerRotatePara(0f, 0f, 500);
        m_dPlayerData.m_pPlayerMoveMachine = new SimpleStateMachine<Player>(this);
        m_dPlayerData.playerGeneratePara = new PlayersGeneratePara();
        m_player = new Players_BlackKnight(this, isAI);
        // Must come last, because it reads m_dPlayerProperties and the PlayersGeneratePara created
        // above.
        GeneratePlayer(isAI);
    }

    void Start()
    {
    }

    // 对玩家每一帧的各种属性进行更新
    public void MyUpdate()
    {
        // Unity does not call MyUpdate by itself, so the owner must drive it. The character
        // updates before the state machine runs its current state.
        m_player.Update();
        m_dPlayerData.m_pPlayerMoveMachine.Update();            //根据FSM改变状态机状态	
    }

    #region 移动控制的所有函数，从移动速度控制，旋转，以及设置
	public void SetToDestation(Vector3 destination)
	{
		transform.position = destination;
		m_dPlayerData.m_pRunPara.SetDestination(destination);
	}

  	public void RotateToTheRotation(Vector3 heading)
	{
		// Flattening keeps the angle in the horizontal plane. The target yaw is the current yaw
		// plus the angle VectorCal.GetAngleBetweenVec3 gives from the current facing to the new
		// heading.
		heading.y = 0;
        m_dPlayerData.m_pRotatePara.SetDestRotation(transform.eulerAngles.y + VectorCal.GetAngleBetweenVec3(Heading(), heading));
	}

    public void RotateToTheRotation(float _destAngle)
    {
    m_dPlayerData.m_pRotatePara.SetDestRotation(_destAngle);
    }

    public void RotateDeltaTime(float deltaTime)
    {
    currentRotation = transform.eulerAngles.y;

    // Treats the player as facing the target when within 3 degrees. This compares the raw
    // difference, so yaws such as 359 and 1 do not take this exit.
    if (Mathf.Abs(currentRotation - m_dPlayerData.m_pRotatePara.destAngle) < 3f)
      {
        return;
      }
    // Step limit for this frame: a turn rate of 500 with a deltaTime of 0.02 allows 10 degrees.
    maxRotation = m_dPlayerData.m_pRotatePara.m_dMaxTurnRate * deltaTime;
    rotate = MathCal.ChangeAngleIn180(m_dPlayerData.m_pRotatePara.destAngle - currentRotation);
    // Clamps the difference from MathCal.ChangeAngleIn180 to ±maxRotation, keeping its sign. With
    // dest 90, current 30 and a 10-degree limit the step is 10, while a difference of -4 stays -4.
    if (rotate > 0)
    {
      if (rotate < maxRotation)
        { }
      else
      {
        rotate = maxRotation;
      }
    }
    else {
      if (rotate > -maxRotation)
      { }
      else
      {
        rotate = -maxRotation;
      }
    }
     Rotate(rotate);  
    }

    public void SetRotation(Vector3 rot)
    {
        // The target is read back from the transform, so it matches the yaw Unity stores and
        // RotateDeltaTime does not turn away from it.
        transform.eulerAngles = rot;
        m_dPlayerData.m_pRotatePara.SetDestRotation(transform.eulerAngles.y);
    }

    public void SetRotation(float angle)
    {
        // Sets the target first; Rotate then adds the difference to the current yaw, leaving the
        // transform facing the given angle.
        m_dPlayerData.m_pRotatePara.SetDestRotation(angle);
        Rotate(angle - transform.rotation.eulerAngles.y);
    }

    private void Rotate(float angle)
    {
        // Turns by a relative yaw; any pitch and roll on the transform are reset to 0.
        transform.rotation = Quaternion.Euler(0, angle + transform.eulerAngles.y, 0);
    }

  public float Angle()
	{
		return transform.eulerAngles.y;
	}

	public Vector3 Pos()
	{
		return transform.position;
	}

	public void SetPosition(Vector3 pos)
	{
		transform.position = pos;
	}

	public void SetPositionYzero()
	{
		transform.position = new Vector3(transform.position.x, 0, transform.position.z);
	}

	public float GetCurrentSpeed()
	{
		return m_dPlayerData.m_pRunPara.m_dCurrentSpeed;
	}

	/// <summary>
	/// Returns a unit vector in the XZ plane derived from the yaw: 0 degrees gives (0,0,1) and 90
	/// gives (1,0,0). The result is written into m_pRotatePara.heading and returned.
	/// </summary>
	public Vector3 Heading()																	
	{                                                                                                    
        // PI/180 = 0.017453292（弧度）
		m_dPlayerData.m_pRotatePara.heading.x = Mathf.Sin(0.017453292f * transform.eulerAngles.y);
		m_dPlayerData.m_pRotatePara.heading.z = Mathf.Cos(0.017453292f * transform.eulerAngles.y);  
		return m_dPlayerData.m_pRotatePara.heading;
	}

	public void SetVelocity(Vector3 vel)
	{
		// Goes through SetVelocty so that m_dCurrentSpeed stays equal to the vector's magnitude.
		m_dPlayerData.m_pRunPara.SetVelocty(vel);
	}

	public Vector3 GetVelocity()
	{                                                                                           
		return m_dPlayerData.m_pRunPara.m_vVelocity;                                            
	}                                                                                           

	public bool IfArriveDestination()
	{                                                                                            
        // Comparing squared distance against arriveDisRadiusSqr avoids a square root. It measures
        // to m_pMoveParameter.runDestination, not to m_pRunPara.m_dDesPosition, and it includes
        // the y offset.
        return (transform.position - m_dPlayerData.m_pMoveParameter.runDestination).sqrMagnitude < ParamLoader.arriveDisRadiusSqr;                                              
    }

    // 根据角色运动状态（idle,arrive,appoint）改变角色的状态
    public void SetCurrentRunMode(run_mode runMode, Vector3 para)		//run_mode枚举类型（idle，arrive,appoint）
    {
        // Each mode follows the same order: store any parameter, exit the current state if one
        // exists, install the new state singleton and enter it. Unlisted modes change no state but
        // are still recorded as currentRunMode below.
        switch (runMode)
        {
            case run_mode.Idle:
                if (m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState() != null)
                {
                    m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Exit(this);
                }
                m_dPlayerData.m_pPlayerMoveMachine.SetCurrentState(CommonPlayerMoveControl.Idle.GetInstance());
                m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Enter(this);
                break;
            case run_mode.Arrive:
                m_dPlayerData.m_pMoveParameter.runDestination = para;
                // Starts with a unit-speed velocity toward the destination; a destination equal to
                // the current position normalizes to zero.
                SetVelocity((para - Pos()).normalized * 1f);
                if (m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState() != null)
                {
                    m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Exit(this);
                }
                m_dPlayerData.m_pPlayerMoveMachine.SetCurrentState(CommonPlayerMoveControl.Arrive.GetInstance());
                m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Enter(this);
                break;
            case run_mode.AppointVel:
                m_dPlayerData.m_pMoveParameter.runDestination = para;
                if (m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState() != null)
                {
                    m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Exit(this);
                }
                m_dPlayerData.m_pPlayerMoveMachine.SetCurrentState(CommonPlayerMoveControl.AppointVelocity.GetInstance ());
                m_dPlayerData.m_pPlayerMoveMachine.GetCurrentState().Enter(this);
                break;
      default:
        break;

    }
		m_dPlayerData.m_pRunPara.currentRunMode = runMode;
    }

    public run_mode GetCurrentRunMode()
    {
        return m_dPlayerData.m_pRunPara.currentRunMode;
    }

	public void Translate(bool ySetZero)
	{
        // Uses the fixed ParamLoader.GameUpdateTime step rather than the frame time, so the
        // displacement per call depends only on the stored velocity.
        addTransform = m_dPlayerData.m_pRunPara.m_vVelocity * ParamLoader.GameUpdateTime;
        if (ySetZero)
        {
            // Cancels the current height so the position ends at y = 0. For example, at y 0.5 with
            // a step of (1,0.2,0) the move becomes (1,-0.5,0).
            addTransform.y = -transform.position.y;
        }
        transform.position += addTransform;
	}

    // 玩家角色跑步状态的动画
    public void DealWithRunAnimation()
    {
        // 按当前速度播放跑步动画
        animationCtrl.PlayRun(m_dPlayerData.m_pRunPara.m_dCurrentSpeed);
    }

    public void PlayWalkAni ()
    {
        animationCtrl.PlayAnimation(1, animation_type.Walk_02);
    }

    #endregion

}
