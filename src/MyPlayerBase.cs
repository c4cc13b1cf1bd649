/*
 * Holds the fighting logic shared by both duelists: damage rolls, blood loss with a reach check
 * and a one-time transition line, talent effects, swipe-to-animation tables, defend-window tests
 * and the random attack list for each round. State lives in m_dMyPlayerBaseData (properties,
 * blood, hurtType and three parallel attack lists), while m_Player supplies the animation
 * controller. GenericAttackAnimation clears the lists, GetCurrentAnimationType fills aniBaseList
 * through the Range methods, and the result is expanded into the parallel lists that
 * PlayAnimaitionAttack reads from index 0. The two Judge methods turn hit outcomes into FSM
 * messages, and the attack talents act on GamePlayingCtrl's MyPlayer.m_player, not on this
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 玩家基类;
public class MyPlayerBase : MyBaseGameEntity
{
    // 玩家数据;
    public MyPlayerBaseData m_dMyPlayerBaseData;
    // Player界面;
    public Player m_Player;
    // AI回合技能 临时列表;
    private List<int> kindIndexList = new List<int>();
    // AI回合技能 临时列表;
    private List<AnimationParaBase> aniBaseList = new List<AnimationParaBase>();
    /// <summary>
    /// Scratch list for RangeCombineAnimation and RangeSpecilaAnimation. Each of them clears it,
    /// copies in the candidates that fit the remaining attack count, then picks one. Because both
    /// share it, its contents only mean something during one of those calls.
    /// </summary>
    private List<AnimationParaBase> tempBaseList = new List<AnimationParaBase>();

    // 构造函数;
    public MyPlayerBase(bool isAI, Player player)
    {
        // The data object receives this instance, the Player view and the AI flag. It is built
        // before m_Player is assigned, so m_Player on this object is still null while that
        // constructor runs.
        m_dMyPlayerBaseData = new MyPlayerBaseData(this, player, isAI);
        m_Player = player;
    }

    // Update;
    public virtual void Update()
    {

    }


    // 获取动画受伤或被防御的伤病时间;
    public float GetCurrentAnimationHurtRealTime(animation_type currentAniType, float animationSpeed)
    {
        // Animation parameters are looked up with the enum's name as the key into
        // AnimationManager.animationList.
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[currentAniType.ToString()];
        // Only normal attacks carry BeHurtFrame. Other kinds return -1 as a "no hit time" marker
        // instead of a delay.
        if (tempAnimationInfo.animationKind != AnimationKind.NormalAttack)
        {
            Debug.Log("tempAnimationInfo.animationKind!=AnimationKind.NormalAttack");
            return -1.0f;
        }
        AnimationParaNormalAttack temp = (AnimationParaNormalAttack)tempAnimationInfo;
        // Frame span of the clip. BeHurtFrame is divided by it to give the hit point as a fraction
        // of the clip.
        int allframeCount = temp.animationEndFrame - temp.animationStartFrame;
        float currentTime = m_Player.animationCtrl.GetAnimationTime(currentAniType);
        // The fraction times the clip length gives the hit moment at speed 1, and dividing by the
        // playing speed scales it. Example: BeHurtFrame 15 in a 60-frame clip is 0.25; with a 2.0
        // s clip at speed 1.25 the hit lands 0.25 × 2.0 / 1.25 = 0.4 s after the start.
        return ((float)temp.BeHurtFrame / (float)allframeCount) * currentTime / animationSpeed;
    }

    // 获取动画受伤或被防御的伤病时间;
    public float GetCurrentAnimationHurtRealTime(animation_type currentAniType, ref float animationSpeed, ref FingerGestures.SwipeDirection swordDir)
    {
        // Same computation as the overload above. This version also reports the clip's sword
        // direction and the speed the attack will be played at.
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[currentAniType.ToString()];
        if (tempAnimationInfo.animationKind != AnimationKind.NormalAttack)
        {
            Debug.Log("tempAnimationInfo.animationKind!=AnimationKind.NormalAttack");
            return -1.0f;
        }
        AnimationParaNormalAttack temp = (AnimationParaNormalAttack)tempAnimationInfo;
        // swordDir is written only when the clip is a normal attack. On the -1 path both ref
        // arguments keep the caller's values.
        swordDir = temp.swordDir;
        // Whatever speed the caller passed in is replaced by the clip speed scaled by attackRate.
        // That same speed divides the time below, so the returned delay matches the speed
        // PlayAnimaitionAttack plays the clip at.
        animationSpeed = GetAttackAnimationSpeed(currentAniType);
        int allframeCount = temp.animationEndFrame - temp.animationStartFrame;
        float currentTime = m_Player.animationCtrl.GetAnimationTime(currentAniType);
        return ((float)temp.BeHurtFrame / (float)allframeCount) * currentTime / animationSpeed;
    }

    // 获取动画受伤或被防御的伤病时间;
    public float GetCurrentAnimationHurtNormalizeTime(animation_type currentAniType)
    {
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[currentAniType.ToString()];
        if (tempAnimationInfo.animationKind != AnimationKind.NormalAttack)
        {
            // Positive infinity means a normalized play time can never reach the hit point. For
            // clips that are not normal attacks, a test of the form time >= result therefore stays
            // false.
            return float.PositiveInfinity;
        }
        AnimationParaNormalAttack temp = (AnimationParaNormalAttack)tempAnimationInfo;
        int allframeCount = temp.animationEndFrame - temp.animationStartFrame;
        // The hit point as a fraction of the clip, independent of speed; for example, frame 15 of
        // 60 gives 0.25.
        return ((float)temp.BeHurtFrame / (float)allframeCount);
    }

    // 获取攻击动画的播放速度;
    public float GetAttackAnimationSpeed(animation_type currentAniType)
    {
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[currentAniType.ToString()];
        // 播放速度;
        float tempAniSpeed = tempAnimationInfo.animationSpeed * m_dMyPlayerBaseData.m_dPlayerProperties.attackRate;
        // Example: clip speed 1.0 and attackRate 1.5 give 1.5. A faster attacker plays every
        // attack clip faster, and its hit times shrink in proportion through the division in
        // GetCurrentAnimationHurtRealTime.
        return tempAniSpeed;
    }

    // 判断是否该开始 变身阶段;
    public bool ShouldHasTransition()
    {
        // True only while HasTransition is still false and blood is at or below (1 -
        // AITransitionRadio) of the maximum. Example: AITransitionRadio 0.4 and BloodMax 1000 put
        // the line at 600, so 600 blood returns true and 601 returns false. The float casts keep
        // the ratio from becoming integer division.
        return (m_dMyPlayerBaseData.m_dPlayerProperties.HasTransition == false && (float)GetCurrentBlood() / (float)m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax<=(1.0f-ParamLoader.AITransitionRadio));
    }
    public int GetAIHurtBlood(AttackType attackType)
    {
        // Starts from the flat normal-attack damage in this player's own properties.
        int realHurt = m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt;
        // 判断是否暴击;
        if (MyRange.GetRandomFloat(0.0f, 1.0f) < m_dMyPlayerBaseData.m_dPlayerProperties.crit)
        {
            // A crit needs two rolls: the first below crit, the second at or above
            // critAvoidProbability. Only when both pass is the damage doubled, for example 40
            // becomes 80.
            if (MyRange.GetRandomFloat(0.0f, 1.0f) >= m_dMyPlayerBaseData.m_dPlayerProperties.critAvoidProbability)
            {
                realHurt *= 2;
            }
        }
        // Only a sword attack plays a hit sound here; other attack types return the damage
        // silently. Unlike GetMyHurtBlood, this method shows no critical-strike hint.
        switch (attackType)
        {
            case AttackType.sword:
                AudioController.GetInstance().PlaySound(AudioName.SFX_chop_light, 0.55f);
                break;
        }
        return realHurt;
    }
    // 获取我被伤害的血量;
    public int GetMyHurtBlood(MyHurtType hurtType)
    {
        // 保存类型，用于受伤害计算攻击;
        m_dMyPlayerBaseData.hurtType = hurtType;
        // Any hurt type not handled in the switch leaves the damage at 0. The hurtType stored just
        // above is read back by TalentAttackCaseBleed through MyPlayer.m_player's data to decide
        // whether a bleed can apply.
        int realHurt = 0;
        switch (hurtType)
        {
            case MyHurtType.NormalHurt:
                 AudioController.GetInstance().PlaySound(AudioName.SFX_chop_light, 0.55f);
                 // For normal hits, the crit check is a single roll against crit, with no
                 // avoidance roll as in GetAIHurtBlood.
                 realHurt = m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt;
                // 判断是否暴击;
                if (MyRange.GetRandomFloat(0.0f, 1.0f) < m_dMyPlayerBaseData.m_dPlayerProperties.crit)
                {
                    // 暴击,伤害加倍;
                    realHurt *= 2;
                    // 添加坚击Tips;
                    UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.CriticalStrikes);
                }
                break;
            case MyHurtType.ScrapHurt:
                AudioController.GetInstance().PlaySound(AudioName.SFX_scratch, 0.25f);
                // Multiplied hurts are rounded up with Math.Ceiling before the int cast, so any
                // positive fraction costs a full point. Example: attackNormalHurt 45 with
                // attackScrapHurtMultiple 0.3 gives 13.5, which is returned as 14.
                realHurt = (int)Math.Ceiling(m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt * m_dMyPlayerBaseData.m_dPlayerProperties.attackScrapHurtMultiple);
                // 如果是教学过程;
                if (TutorialStageControl.IsTutorial())
                {
                    // 播放提示语;
                    UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("Scratch is a low damage attack, you should defend until enemy is dizzy.",2.0f);
                }
                break;
            // In this method only NormalHurt rolls for a crit. MustKillHurt and OutburstHurt also
            // play no sound here.
            case MyHurtType.MustKillHurt:
                realHurt = (int)Math.Ceiling(m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt * m_dMyPlayerBaseData.m_dPlayerProperties.attackMustKillHurtMultiple);
                break;
            case MyHurtType.ThreeContinuousHurt:
                 // This case calls PlaySoundDelay instead of PlaySound.
                 AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_chop_heavy, 0.5f);
                 realHurt = (int)Math.Ceiling(m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt * m_dMyPlayerBaseData.m_dPlayerProperties.attackThreeContinuousHurtMultiple);
                break;
            case MyHurtType.OutburstHurt:
                realHurt = (int)Math.Ceiling(m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt * m_dMyPlayerBaseData.m_dPlayerProperties.attackOutburstHurtMultiple);
                break;
        }
        return realHurt;        
    }

    // 判断玩家血量是否不大于0，不大于0则返回true，并更改为0;不然则自身血量减少 返回false;
    /// <returns>因为距离太远未受伤害时 返回值为NoHurt_TooFar</returns>
    /// <returns>角色未死亡直接进入了判断变身条件里直接进入变身阶段时 返回值为Transition</returns>
    /// <returns>角色死亡时 返回值为Die</returns>
    /// <returns>其他返回 Normal</returns>
    public SubBloodState SubBloodIsDie(int subBlood,bool isMyBlood)
    {
        // isMustHit defaults to false, so hits on the other side still go through the reach check.
        return SubBloodIsDie(subBlood, isMyBlood, false);
    }
    public SubBloodState SubBloodIsDie(int subBlood, bool isMyBlood, bool isMustHit)
    {
        // 若不是我的血量且不是必中攻击时;
        if (isMyBlood == false && isMustHit == false)
        {
            // 判断是否射程外;
            Vector3 temp_GPC_ControlMyMiddlePos = GamePlayingCtrl.GetInstance().MyPlayer.transformMiddleFront.position;
            // The reach test compares the front-middle points of GamePlayingCtrl's MyPlayer and
            // AIPlayer, not any position of this object.
            Vector3 temp_AI_MiddlePos = GamePlayingCtrl.GetInstance().AIPlayer.transformMiddleFront.position;
            // Heights are zeroed so only ground distance counts, and the squared length is
            // compared with the squared limit. Example: points 3 apart on x and 4 apart on z give
            // 25, which passes a CanHurtAIMaxDisSqr of 25 but not one of 24.
            temp_GPC_ControlMyMiddlePos.y = 0.0f;
            temp_AI_MiddlePos.y = 0.0f;
            float temp_Dis = (temp_GPC_ControlMyMiddlePos - temp_AI_MiddlePos).sqrMagnitude;
            if (temp_Dis > ParamLoader.CanHurtAIMaxDisSqr)
            {
                // Out of reach returns before any blood change, UI label or talent runs, so a
                // too-far hit has no side effects.
                return SubBloodState.NoHurt_TooFar;
            }
        }
 
        // 判断是血否会到变身;
        SubBloodState tempState = SubBloodState.Normal;
        // Blood before the hit is kept so the code can detect whether this hit crosses the
        // transition line.
        int tempCurrentBlood = GetCurrentBlood();
        // Kept as a float so the ratios below use floating division; as an int, 650 / 1000 would
        // evaluate to 0.
        float tempBloodMax = m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
        // Blood is clamped at 0, so overkill damage never stores a negative value. SetCurrentBlood
        // also refreshes the blood bar.
        SetCurrentBlood(Mathf.Max(0, GetCurrentBlood() - subBlood));
        if (isMyBlood == true)
        {
            // The label shows the loss as a negative number.
            UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubMyBlood, -subBlood);
        }
        else
        {
            UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubAIBlood, -subBlood);
            // When the other side loses blood, MyPlayer's attack talents run here: a possible
            // health steal and a possible bleed. They run before the death check, so they also
            // trigger on a killing blow.
            TalentAttackRecoverBlood();
            TalentAttackCaseBleed();
        }

        // Death is checked before the transition test. A blow that both crosses the transition
        // line and kills returns Die.
        if (GetCurrentBlood() < 1)
        {
            return SubBloodState.Die;
        }
        if (isMyBlood == false)
        {
            // Transition is reported only on the hit that crosses the line: the ratio before is
            // above (1 - AITransitionRadio) and the ratio after is at or below it. Example: with
            // AITransitionRadio 0.4 and BloodMax 1000, going from 650 to 580 crosses 0.6 and
            // returns Transition, while a later 580 to 500 stays Normal. HasTransition is not
            // consulted here.
            if (tempCurrentBlood / tempBloodMax > (1.0f - ParamLoader.AITransitionRadio) && GetCurrentBlood() / tempBloodMax <= (1.0f - ParamLoader.AITransitionRadio))
            {
                tempState = SubBloodState.Transition;
            }
        }
        return tempState;
    }

    // 这个扣血是不判断死亡的，因为这个扣血应该是留一点血量，只用作结算功能;
    public int SubBloodIsDie(int subBlood)
    {
        // This settlement variant keeps the fighter alive, so the caller can show a loss without
        // ending the fight through this path.
        int selfCurrentBlood = GetCurrentBlood();
        int tempBloodMax = m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
        // Caps damage so at least 1 blood remains. Example: current 30, asking 50
        // subtracts only 29.
        subBlood = Mathf.Min(subBlood, Mathf.Max(0, selfCurrentBlood - 1));
        // Example: current 30 and subBlood 50 means 29 is subtracted and 1 remains. If blood is
        // already 0 or less, the cap is 0 and nothing changes.
        SetCurrentBlood(Mathf.Max(0, GetCurrentBlood() - subBlood));
        // The cap keeps at least 1 blood whenever blood was positive, so this branch is reached
        // only if blood was already 0 or less before the call.
        if (GetCurrentBlood() <= 0)
        {
            // The death message goes to the game controller's entity rather than to a player.
            MessageDispatcher.GetInstance().DispatchMsg(0, GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
        }
        // Returns the amount actually removed, which can be less than the amount asked for.
        return subBlood;

    }

    // 设置当前血量;
    public void SetCurrentBlood(int blood)
    {
        // No clamping happens here; the callers clamp (SubBloodIsDie to 0, the health steal to
        // BloodMax). Every blood change in this class goes through this method, so the UI bar is
        // refreshed after each write.
        m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent = blood;
        UI_Manage.GetInstance().uiFightingCreator.UpdateBlood();
    }
    // 获取当前血量;
    public int GetCurrentBlood()
    {
        return m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent;
    }
    // 获取最大血量;
    public int GetMaxBlood()
    {
        // BloodMax is an int. ShouldHasTransition and SubBloodIsDie cast it to float to get
        // fractions.
        return m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
    }

    // 天赋效果 - 经过死亡恢复血量;
    public void TalentDieRecoverBlood()
    {
        // 玩家本身天赋对象;
        m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.fearlessHasUsed = true;
        // Sets blood outright rather than adding to it, rounding up, after marking
        // fearlessHasUsed. Example: BloodMax 1000 and fearlessRatio 0.25 set blood to 250,
        // whatever it was before.
        SetCurrentBlood((int)Math.Ceiling(m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax * m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.fearlessRatio));
    }
    // 天赋效果 - 经过攻击恢复血量;
    public void TalentAttackRecoverBlood()
    {
        // 开启恢复;
        if (GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.healthStealOn)
        {
            // Everything in this method reads and writes MyPlayer.m_player from GamePlayingCtrl,
            // whichever instance it is called on. A roll at or below healthStealProbability
            // succeeds.
            float sucPro = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.healthStealProbability;
            // 吸血机率成功;
            if (MyRange.GetRandomFloat(0.0f,1.0f) <= sucPro)
            {
                float rat = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.healthStealRadio;
                // 吸血量;
                int realSuckBlood = (int)Math.Ceiling(rat * GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt);
                // 吸血量上限保护;
                realSuckBlood = Mathf.Min(realSuckBlood, GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax - GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetCurrentBlood());
                // The heal is ceil(healthStealRadio × attackNormalHurt), capped at the room left
                // below BloodMax. Example: ratio 0.2 and damage 40 give 8; at 995 of 1000 blood
                // only 5 is healed, and at full blood the heal is 0 and nothing happens.
                if (realSuckBlood > 0)
                {
                    GamePlayingCtrl.GetInstance().MyPlayer.m_player.SetCurrentBlood(realSuckBlood + GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetCurrentBlood());
                    // The heal is shown as a positive number, reusing the SubMyBlood label type.
                    UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubMyBlood, realSuckBlood);
                }
            }
        }
    }
    // 天赋效果 - 经过攻击使敌人流血;
    public void TalentAttackCaseBleed()
    {
        // A bleed needs bleedOn on MyPlayer.m_player, the same object whose hurtType
        // GetMyHurtBlood stores.
        if(GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.bleedOn == false)
        {
            return;
        }
        // hurtType is the last value GetMyHurtBlood wrote on that object. Scratch and must-kill
        // hurts never cause a bleed.
        switch (GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.hurtType)
        {
            case MyHurtType.NormalHurt:
            case MyHurtType.OutburstHurt:
            case MyHurtType.ThreeContinuousHurt:
                float sucPro = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.bleedProbability;
                // A roll above bleedProbability skips the bleed; a roll equal to it still bleeds.
                if (MyRange.GetRandomFloat(0.0f, 1.0f) > sucPro){
                    return;
                }
                float hurtRatio = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.bleedHurtRatio;
                float durationTime = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.bleedDurationTime;
                // The bleed damage is ceil(bleedHurtRatio × attackNormalHurt), for example 0.15 ×
                // 40 = 6. The value and bleedDurationTime are handed to the UI's SetAIBleedOn.
                int tempSubBlood = (int)Math.Ceiling(hurtRatio * GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt);
                UI_Manage.GetInstance().uiFightingCreator.SetAIBleedOn(tempSubBlood,durationTime);
                break;
            case MyHurtType.ScrapHurt:
            case MyHurtType.MustKillHurt:
                break;
        }
            

    }

    // 判断玩家是否播放受击动画中;
    public bool IsPlayingBeinjuredAni()
    {
        // Only the eight React_Small and React_Big clips count. Blocked, parried and dizzy
        // reactions return false.
        animation_type temp = m_Player.animationCtrl.GetCurrentAnimationType();
        switch (temp)
        {
            case animation_type.React_Small_Center:
            case animation_type.React_Small_Down:
            case animation_type.React_Small_Left:
            case animation_type.React_Small_Right:
            case animation_type.React_Big_Center:
            case animation_type.React_Big_Down:
            case animation_type.React_Big_Left:
            case animation_type.React_Big_Right:
                return true;
            default:
                return false;
        }
    }

    // 判断玩家是否播放闪避动画中;
    public bool IsPlayingAvoidAni()
    {
        // Covers the down, holding and up phases of both dodge directions.
        animation_type temp = m_Player.animationCtrl.GetCurrentAnimationType();
        switch (temp)
        {
            case animation_type.Player_Dodge_Left_Downing:
            case animation_type.Player_Dodge_Left_Holding:
            case animation_type.Player_Dodge_Left_Uping:
            case animation_type.Player_Dodge_Right_Downing:
            case animation_type.Player_Dodge_Right_Holding:
            case animation_type.Player_Dodge_Right_Uping:
                return true;
            default:
                return false;
        }
    }

    // 播放动画 - 播放攻击动画，输出剑气方向 + 播放动画类型，输出剑气录制时用;
    public float PlayAnimaitionAttack(ref FingerGestures.SwipeDirection swordDir, ref animation_type aniType)
    {
        // 播放速度;
        float tempAniSpeed = 1.0f;

        // 集合为0时，重新生成;
        if (m_dMyPlayerBaseData.listAttackAnimation.Count < 1)
        {
            // Regenerates the round when the list is empty. The first entry is read below but not
            // removed in this method.
            GenericAttackAnimation();
        }

        // The attack at index 0 is played and also copied out through aniType.
        m_dMyPlayerBaseData.currentAniType = m_dMyPlayerBaseData.listAttackAnimation[0];
        aniType = m_dMyPlayerBaseData.currentAniType;

        // 获取动画受伤时间 并除以播放速度;
        float tempBeHurtTime = GetCurrentAnimationHurtRealTime(m_dMyPlayerBaseData.currentAniType, ref tempAniSpeed, ref swordDir);

        // 播放动画 - 若播放的是相同的动画,则需要强制播放;
        if (m_Player.animationCtrl.charactorHolder.animation.IsPlaying(m_dMyPlayerBaseData.currentAniType.ToString()))
        {
            // IsPlaying is checked with the enum's ToString, so the clip names on the Unity
            // Animation component must equal the enum names for this branch to be taken.
            m_Player.animationCtrl.PlayAnimationEnforce(tempAniSpeed, m_dMyPlayerBaseData.currentAniType);
        }
        else
        {
            m_Player.animationCtrl.PlayAnimation(tempAniSpeed, m_dMyPlayerBaseData.currentAniType);
        }
        // The hit time is returned in seconds from the start of the clip, already divided by the
        // playing speed.
        return tempBeHurtTime;
    }
    // 播放动画 - BOSS攻击;
    public void PlayAnimationSpecialAttack()
    {
        // Unlike PlayAnimaitionAttack, this does not regenerate an empty list, so
        // listAttackAnimation must already hold an entry.
        m_dMyPlayerBaseData.currentAniType = m_dMyPlayerBaseData.listAttackAnimation[0];
        // The speed is the clip speed scaled by attackRate, the same as for normal attacks. No hit
        // time is computed or returned.
        float tempAniSpeed = GetAttackAnimationSpeed(m_dMyPlayerBaseData.currentAniType);
        // 播放动画;
        // 播放动画 - 若播放的是相同的动画;
        if (m_Player.animationCtrl.charactorHolder.animation.IsPlaying(m_dMyPlayerBaseData.currentAniType.ToString()))
        {
            m_Player.animationCtrl.PlayAnimationEnforce(tempAniSpeed, m_dMyPlayerBaseData.currentAniType);
        }
        else
        {
            m_Player.animationCtrl.PlayAnimation(tempAniSpeed, m_dMyPlayerBaseData.currentAniType);
        }

    }

    // 播放动画 - 播放受击小浮动;
    public void PlayAnimationSmallReact(float speed, FingerGestures.SwipeDirection swipeDir)
    {
        // Maps the attack direction to a React_Blocked clip. Up maps to the Down clip and Down to
        // Center; BendUp and BendLeft join Left, BendDown and BendRight join Right. None and any
        // unlisted direction use Center.
        animation_type temp;
        // 小浮动写这里;
        switch (swipeDir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
                temp = animation_type.React_Blocked_Left;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                temp = animation_type.React_Blocked_Right;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                temp = animation_type.React_Blocked_Down;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                temp = animation_type.React_Blocked_Center;
                break;
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                temp = animation_type.React_Blocked_Left;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                temp = animation_type.React_Blocked_Right;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                temp = animation_type.React_Blocked_Left;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                temp = animation_type.React_Blocked_Right;
                break;
            default:
                temp = animation_type.React_Blocked_Center;
                break;
        }
        m_Player.animationCtrl.PlayAnimation(speed, temp);
    }
    // 播放动画 - 播放受击大浮动;
    public void PlayAnimationBigReact(float speed, FingerGestures.SwipeDirection swipeDir)
    {
        // Same table as PlayAnimationSmallReact but with React_Parried clips.
        // HurtTimeJudgePlayerState calls this at speed 0.5 after a shield defense.
        animation_type temp;
        // 浮动大的写这里;
        switch (swipeDir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
                temp = animation_type.React_Parried_Left;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                temp = animation_type.React_Parried_Right;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                temp = animation_type.React_Parried_Down;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                temp = animation_type.React_Parried_Center;
                break;
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                temp = animation_type.React_Parried_Left;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                temp = animation_type.React_Parried_Right;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                temp = animation_type.React_Parried_Left;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                temp = animation_type.React_Parried_Right;
                break;
            default:
                temp = animation_type.React_Parried_Center;
                break;
        }
        m_Player.animationCtrl.PlayAnimation(speed, temp);
    }

    // 播放动画 - 嘲讽动画;
    public float PlayTauntAnimation()
    {
        // 概率;
        float pro = MyRange.GetRandomFloat(0.0f, 1.0f);
        // The roll is split into bands: below 0.2 plays Intro_02, below 0.4 plays Intro_03, and
        // anything else plays the idle clip with a shield-knock sound through PlaySoundDelay. Each
        // intro clip gets a 0.2-wide band and the idle gets 0.6.
        animation_type temp;
        float tempAniSpeed = 1.0f;
        if (pro < 0.2f)
        {
            temp = animation_type.Intro_02;
            tempAniSpeed = m_Player.animationCtrl.GetAnimationPara(temp).animationSpeed;
        }
        else if (pro < 0.4f)
        {
            temp = animation_type.Intro_03;
            tempAniSpeed = m_Player.animationCtrl.GetAnimationPara(temp).animationSpeed;
        }
        else
        {
            temp = animation_type.Move_Idle01;
            tempAniSpeed = m_Player.animationCtrl.GetAnimationPara(temp).animationSpeed;
            AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_knock_shield, 1.0f);
        }
        m_Player.animationCtrl.PlayAnimation(tempAniSpeed, temp);
        // Returns the real playing time: clip length divided by playing speed. For example, a 3.0
        // s clip at speed 1.5 lasts 2.0 s.
        return m_Player.animationCtrl.GetCurrentAnimationLengthTime() / m_Player.animationCtrl.GetCurrentAnimationSpeed();
    }

    // 获取当前播放动画的剑方向;
    public FingerGestures.SwipeDirection GetAnimationSwordDir()
    {
        // Reads the clip currently playing on this player's controller.
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[m_Player.animationCtrl.GetCurrentAnimationType().ToString()];
        // A null entry gives None instead of a cast failure below.
        if (tempAnimationInfo == null)
        {
            return FingerGestures.SwipeDirection.None;
        }
        switch (tempAnimationInfo.animationKind)
        {
            case AnimationKind.NormalAttack:
                // A normal attack that is not a sword strike has no sword direction.
                if (((AnimationParaNormalAttack)tempAnimationInfo).attackType != AttackType.sword)
                {
                    return FingerGestures.SwipeDirection.None;
                }
                return ((AnimationParaNormalAttack)tempAnimationInfo).swordDir;
            case AnimationKind.SpecialAttack:
                // For special attacks, the direction comes from the active part in
                // specialAttack.attackList. A missing special attack, an index at or past
                // attackSum, or a part that is not a sword strike gives None.
                if (m_dMyPlayerBaseData.specialAttack == null
                    || m_dMyPlayerBaseData.specialAttackIndexActive >= m_dMyPlayerBaseData.specialAttack.attackSum
                    || m_dMyPlayerBaseData.specialAttack.attackList[m_dMyPlayerBaseData.specialAttackIndexActive].attackType != AttackType.sword)
                {
                    return FingerGestures.SwipeDirection.None;
                }
                return m_dMyPlayerBaseData.specialAttack.attackList[m_dMyPlayerBaseData.specialAttackIndexActive].attackDir;
            default:
                return FingerGestures.SwipeDirection.None;
        }
    }

    // 获取剑特效的位置;
    public Vector3 GetSwordEffectPos(FingerGestures.SwipeDirection swipeDir)
    {
        // Effect positions are mirrored: a Left swipe uses the right-side position and Right the
        // left one; Up uses the down position and Down the up one. BendLeft and BendUp fold to the
        // right, BendRight and BendDown to the left, and unlisted directions keep the down
        // position.
        Vector3 temp = GameRegionPos.SwordEffect2DownDir;
        switch (swipeDir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
                temp = GameRegionPos.SwordEffect2RightDir;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                temp = GameRegionPos.SwordEffect2LeftDir;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                temp = GameRegionPos.SwordEffect2DownDir;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                temp = GameRegionPos.SwordEffect2UpDir;
                break;
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                temp = GameRegionPos.SwordEffect2RightDir;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                temp = GameRegionPos.SwordEffect2LeftDir;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                temp = GameRegionPos.SwordEffect2RightDir;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                temp = GameRegionPos.SwordEffect2LeftDir;
                break;
        }
        return temp;
    }

    // 判断剑 防御 普通 是否成功;
    public bool CanSwordDefendNormalAttackSuccess(FingerGestures.SwipeDirection MyDir)
    {
        // The defend windows come from the clip playing on this object; MyDir picks which window
        // is tested.
        AnimationParaBase tempAnimationInfo = AnimationManager.animationList[m_Player.animationCtrl.GetCurrentAnimationType().ToString()];
        if (tempAnimationInfo.animationKind != AnimationKind.NormalAttack)
        {
            return false;
        }
        AnimationParaNormalAttack tempAniPara = (AnimationParaNormalAttack)tempAnimationInfo;
        if (tempAniPara.attackType != AttackType.sword)
        {
            return false;
        }
        // 获取时间信息 ;
        float currentNormalTime = m_Player.animationCtrl.GetCurrentAnimationNormalizedTime();
        // A frame span of zero or less returns false before any division.
        int allframeCount = tempAniPara.animationEndFrame - tempAniPara.animationStartFrame;
        // 异常返回false;
        if (allframeCount <= 0)
        {
            return false;
        }
        // 计算是否动画播放到防御区域 且我的防御方向跟敌人的攻击方向一致;
        float StartDefendTime = -1.0f;
        // Both bounds start at -1, so a direction missing from the switch gives the empty window
        // [-1, -1) and returns false.
        float EndDefendTime = -1.0f;
        switch (MyDir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
                StartDefendTime = (float)tempAniPara.LeftDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.LeftDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                StartDefendTime = (float)tempAniPara.RightDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.RightDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            // Diagonals borrow another window: BendLeft and BendRight test the Down window, and
            // BendUp and BendDown test the Up window.
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;

        }
        // The window is half-open: the start is included and the end excluded. Example:
        // LeftDefendStartFrame 20 and LeftDefendEndFrame 35 in a 50-frame clip give [0.4, 0.7), so
        // a normalized time of 0.5 succeeds and 0.7 fails. Frame values are divided by the span
        // without subtracting animationStartFrame.
        if (currentNormalTime >= StartDefendTime && currentNormalTime < EndDefendTime)
        {
            return true;
        }
        return false;
    }

    // 判断剑 防御 特殊 是否成功;
    public bool CanSwordDefendSpecialAttackSuccess(FingerGestures.SwipeDirection MyDir)
    {
        // Needs an active special attack whose current part index lies in 0..attackSum-1 and whose
        // part is a sword strike.
        if (m_dMyPlayerBaseData.specialAttack == null
            || m_dMyPlayerBaseData.specialAttackIndexActive < 0
            || m_dMyPlayerBaseData.specialAttackIndexActive >= m_dMyPlayerBaseData.specialAttack.attackSum
            || m_dMyPlayerBaseData.specialAttack.attackList[m_dMyPlayerBaseData.specialAttackIndexActive].attackType != AttackType.sword)
        {
            return false;
        }
        // 获取时间信息 ;
        float currentNormalTime = m_Player.animationCtrl.GetCurrentAnimationNormalizedTime();
        // 动画常量值在外面或许不同，需要使用局部变量;
        int allframeCount = m_dMyPlayerBaseData.specialAttack.animationEndFrame - m_dMyPlayerBaseData.specialAttack.animationStartFrame;
        // The frame span comes from the whole special-attack clip, while the windows come from the
        // active part. The part's frames are therefore measured against the full clip. Diagonals
        // borrow windows the same way as in the normal-attack test.
        AnimationParaSpecialSeparate tempAniPara = m_dMyPlayerBaseData.specialAttack.attackList[m_dMyPlayerBaseData.specialAttackIndexActive];
        // 计算是否动画播放到防御区域 且我的防御方向跟敌人的攻击方向一致;
        float StartDefendTime = -1.0f;
        float EndDefendTime = -1.0f;
        switch (MyDir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
                StartDefendTime = (float)tempAniPara.LeftDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.LeftDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                StartDefendTime = (float)tempAniPara.RightDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.RightDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                StartDefendTime = (float)tempAniPara.DownDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.DownDefendEndFrame / (float)allframeCount;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                StartDefendTime = (float)tempAniPara.UpDefendStartFrame / (float)allframeCount;
                EndDefendTime = (float)tempAniPara.UpDefendEndFrame / (float)allframeCount;
                break;

        }
        // Same half-open window test as CanSwordDefendNormalAttackSuccess.
        if (currentNormalTime >= StartDefendTime && currentNormalTime < EndDefendTime)
        {
            return true;
        }
        return false;

    }

    // 清空攻击方式;
    public void ClearAttackAnimation()
    {
        // The three lists are parallel, with one entry per attack. They are cleared together so
        // index i stays aligned across all three. aniBaseList, the per-round scratch, is cleared
        // as well.
        m_dMyPlayerBaseData.listAttackAnimation.Clear();
        m_dMyPlayerBaseData.listAttackAnimationKind.Clear();
        m_dMyPlayerBaseData.listAttackAniWaitTime.Clear();
        aniBaseList.Clear();
    }
    // 随机生成攻击方式;
    public void GenericAttackAnimation()
    {
        // Clearing first also empties aniBaseList, which GetCurrentAnimationType only appends to.
        ClearAttackAnimation();
        // 如果是教学阶段;
        if (TutorialStageControl.IsTutorial() && GenericTutorialAttackAnimationSuccess())
        {
            // 执行教学阶段攻击方法;
            // 前往下一个阶段;
            TutorialStageControl.SetNextStage();
            // When the tutorial stage supplies fixed attacks, the stage advances and random
            // generation is skipped. A tutorial stage with no fixed attacks falls through to the
            // random path below.
            return;
        }

        // 最大攻击次数;
        int sumAtt = m_dMyPlayerBaseData.m_dPlayerProperties.attackSumNumber;
        // 具体次数;
        sumAtt = Mathf.Max(1, MyRange.GetRandomInt(sumAtt - 1, sumAtt + 1));
        // 获取结果列表;
        GetCurrentAnimationType(m_dMyPlayerBaseData.m_dPlayerProperties.atk_type_kind, m_dMyPlayerBaseData.m_dPlayerProperties.atk_type_diff, sumAtt);
        // 放入玩家个人信息类;
        for (int i = 0; i < aniBaseList.Count; i++)
        {
            // The count passed above is attackSumNumber varied by MyRange between one below and
            // one above, and never less than 1. For example, attackSumNumber 3 asks MyRange for a
            // value between 2 and 4. Each chosen entry is then expanded into the parallel lists.
            switch (aniBaseList[i].animationKind)
            {
                case AnimationKind.NormalAttack:
                    // Normal and special attacks take one slot each, with attackWaitTime as the
                    // pause.
                    m_dMyPlayerBaseData.listAttackAnimation.Add(aniBaseList[i].aniType);
                    m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
                    m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
                    break;
                case AnimationKind.SpecialAttack:
                    m_dMyPlayerBaseData.listAttackAnimation.Add(aniBaseList[i].aniType);
                    m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.SpecialAttack);
                    m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
                    break;
                case AnimationKind.CombineAttack:
                    AnimationParaCombineAttack tempCombine = (AnimationParaCombineAttack)aniBaseList[i];
                    // A combination is unrolled into aniSum consecutive entries, each tagged
                    // CombineAttack with a 0 wait so the parts play back to back; a 3-part combo
                    // adds three entries. Entries of any other kind add nothing.
                    for (int j = 0; j < tempCombine.aniSum; j++)
                    {
                        m_dMyPlayerBaseData.listAttackAnimation.Add(tempCombine.aniTypeList[j]);
                        m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.CombineAttack);
                        m_dMyPlayerBaseData.listAttackAniWaitTime.Add(0.0f);
                    }
                    break;
            }

        }
    }

    // 生成指定特定动作，如果执行特定特定动作返回true;
    public bool GenericTutorialAttackAnimationSuccess()
    {
        // 如果正在执行阶段1;
        if (TutorialStageControl.GetCurrentStage() == TutorialStage.Stage1_GenerateCombineAttack)
        {
            // Each tutorial stage appends a fixed sequence of normal attacks with the usual wait,
            // keeping the three lists aligned. Stage 1 queues two, stage 2 two and stage 3 three.
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Small_Center);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Small_Down);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            return true;
        }
        else if (TutorialStageControl.GetCurrentStage() == TutorialStage.Stage2_GenerateNormalAttack)
        {
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Small_Right);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Small_Left);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            return true;
        }
        else if (TutorialStageControl.GetCurrentStage() == TutorialStage.Stage3_GenerateOtherAttack)
        {
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Small_Down_b);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Big_Center_b);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            m_dMyPlayerBaseData.listAttackAnimation.Add(animation_type.Attack_Big_Left);
            m_dMyPlayerBaseData.listAttackAnimationKind.Add(AnimationKind.NormalAttack);
            m_dMyPlayerBaseData.listAttackAniWaitTime.Add(m_dMyPlayerBaseData.m_dPlayerProperties.attackWaitTime);
            return true;
        }
        // Any other stage returns false, so the caller generates a random round.
        return false;
    }

    // 得到AI此回合 动画列表;
    public void GetCurrentAnimationType(List<AnimationKind> kindList, List<int> diffList, int sumAttNumber)
    {
        // kindIndexList holds positions into kindList and diffList, which pair an attack kind with
        // a difficulty. A position is removed once its generator cannot add anything.
        kindIndexList.Clear();
        for (int i = 0; i < kindList.Count; i++)
        {
            kindIndexList.Add(i);
        }
        int alreadyAttackNumber = 0;
        // Each pass either removes a candidate position or lowers sumAttNumber by a positive
        // amount, and the fallback lowers it by one, so the loop ends. Combine and special picks
        // are filtered to fit the remaining count.
        while (sumAttNumber > 0)
        {
            if (kindIndexList.Count <= 0)
            {
                // 根据有多少次 选取次数 加入动画动作信息节点;
                RangeNormalAnimation(ref aniBaseList);
                // Fallback once every kind is exhausted: one normal attack of any difficulty per
                // pass.
                sumAttNumber--;
            }
            else
            {
                // 随机选取一种 攻击方式;
                int rang = MyRange.GetRandomInt(0, kindIndexList.Count - 1);
                // rang indexes kindIndexList, and the value stored there indexes kindList and
                // diffList.
                switch (kindList[kindIndexList[rang]])
                {
                    case AnimationKind.NormalAttack:
                        alreadyAttackNumber = RangeNormalAnimation(diffList[kindIndexList[rang]], ref aniBaseList);
                        break;
                    case AnimationKind.CombineAttack:
                        alreadyAttackNumber = RangeCombineAnimation(sumAttNumber, diffList[kindIndexList[rang]], ref aniBaseList);
                        break;
                    case AnimationKind.SpecialAttack:
                        alreadyAttackNumber = RangeSpecilaAnimation(sumAttNumber, diffList[kindIndexList[rang]], ref aniBaseList);
                        break;
                }
                // A zero return means the difficulty is missing or nothing fits the remaining
                // count, so that kind is dropped. Example: with 4 remaining, a 3-part combo leaves
                // 1; another combo pick finds none of 1 part or fewer and is removed; a normal
                // pick then adds 1 and the loop stops.
                if (alreadyAttackNumber <= 0)
                {
                    kindIndexList.RemoveAt(rang);
                }
                else
                {
                    sumAttNumber -= alreadyAttackNumber;
                }
            }

        }


    }

    // Range一个固定动作 并放入 aniBaseList;
    public void RangeNormalAnimation(ref List<AnimationParaBase> aniBaseList)
    {
        int index_Min = 0;
        int index_Max = -1;
        // 选取种类;
        index_Max = AnimationManager.anmaitionKindsList[AnimationManager.normalAtt].Keys.Count - 1;
        // The aniBaseList parameter shadows the field of the same name, and callers pass that
        // field. The random number over 0..Keys.Count-1 is then used as a difficulty key, so this
        // relies on the normal-attack difficulties being keyed 0 through Count-1.
        int rang = MyRange.GetRandomInt(index_Min, index_Max);
        // 选取难度;
        index_Max = AnimationManager.anmaitionKindsList[AnimationManager.normalAtt][rang].Count - 1;
        int rang2 = MyRange.GetRandomInt(index_Min, index_Max);
        // A second pick chooses the attack within that difficulty.
        aniBaseList.Add(AnimationManager.anmaitionKindsList[AnimationManager.normalAtt][rang][rang2]);
    }

    // Range一个固定动作 并放入 aniBaseList 返回1成功 0失败;
    public int RangeNormalAnimation(int diff, ref List<AnimationParaBase> aniBaseList)
    {
        // 参数不正确;
        if (AnimationManager.anmaitionKindsList[AnimationManager.normalAtt].ContainsKey(diff) == false)
        {
            // Returning 0 tells GetCurrentAnimationType to drop this candidate; returning 1 means
            // one attack slot was used.
            return 0;
        }
        // Range;
        int index_Min = 0;
        int index_Max = AnimationManager.anmaitionKindsList[AnimationManager.normalAtt][diff].Count - 1;
        int rang = MyRange.GetRandomInt(index_Min, index_Max);
        aniBaseList.Add(AnimationManager.anmaitionKindsList[AnimationManager.normalAtt][diff][rang]);
        return 1;
    }


    // Range 组合动画;
    public int RangeCombineAnimation(int largeAttackNumber, int diff, ref List<AnimationParaBase> aniBaseList)
    {
        if (AnimationManager.anmaitionKindsList[AnimationManager.combineAtt].ContainsKey(diff) == false)
        {
            return 0;
        }
        int index_Min = 0;
        int index_Max = -1;
        List<AnimationParaBase> temp = AnimationManager.anmaitionKindsList[AnimationManager.combineAtt][diff];
        // 组合动作只有1种 选取难度;
        int count = temp.Count;
        // 找出次数低于指定的组合;
        tempBaseList.Clear();
        // Keeps the combos whose aniSum fits within largeAttackNumber, the number of attacks still
        // to assign, so a combo never overshoots the round's count. Example: with 3 remaining and
        // combos of 2, 3 and 4 parts, the 2-part and 3-part combos stay.
        for (int i = 0; i < count; i++)
        {
            if (((AnimationParaCombineAttack)temp[i]).aniSum <= largeAttackNumber)
            {
                tempBaseList.Add(temp[i]);
            }
        }
        if (tempBaseList.Count <= 0)
        {
            return 0;
        }
        // 这种方式随机略bug，但是不控制变量;
        index_Max = tempBaseList.Count - 1;
        int rang = MyRange.GetRandomInt(index_Min, index_Max);
        // The chosen combo is appended, and its aniSum, read back from the last entry, is returned
        // as the number of slots used.
        aniBaseList.Add(tempBaseList[rang]);
        // 返回次数;
        return ((AnimationParaCombineAttack)aniBaseList[aniBaseList.Count - 1]).aniSum;
    }

    // Range 特殊动画;
    public int RangeSpecilaAnimation(int largeAttackNumber, int diff,  ref List<AnimationParaBase> aniBaseList)
    {
        if (AnimationManager.anmaitionKindsList[AnimationManager.specialAtt].ContainsKey(diff) == false)
        {
            return 0;
        }
        int index_Min = 0;
        int index_Max = -1;
        List<AnimationParaBase> temp = AnimationManager.anmaitionKindsList[AnimationManager.specialAtt][diff];
        // 组合动作只有1种 选取难度;
        int count = temp.Count;
        // 找出次数低于指定的组合;
        tempBaseList.Clear();
        // Same filtering as RangeCombineAnimation, but by each special attack's attackSum. It
        // returns that attackSum, so a special attack with several strikes uses that many slots.
        for (int i = 0; i < count; i++)
        {
            if (((AnimationParaSpecialAttack)temp[i]).attackSum <= largeAttackNumber)
            {
                tempBaseList.Add(temp[i]);
            }
        }
        if (tempBaseList.Count <= 0)
        {
            return 0;
        }
        // 这种方式随机略bug，但是不控制变量;
        index_Max = tempBaseList.Count - 1;
        int rang = MyRange.GetRandomInt(index_Min, index_Max);
        aniBaseList.Add(tempBaseList[rang]);
        return ((AnimationParaSpecialAttack)aniBaseList[aniBaseList.Count - 1]).attackSum;
    }


    // 受击时判定自己的播摊状态分支信息;
    public void HurtTimeJudgePlayerState(MyPlayerBase player)
    {
        // Reacts to the currentGameFightingAttackResult of the given player, not necessarily of
        // this instance. Results not listed do nothing.
        switch (player.m_dMyPlayerBaseData.currentGameFightingAttackResult)
        {
            // 回避成功;
            case GameFightingAttackResult.AvoidDefendSuccess:
                // 判断是否回避成功后反击;
                if (MyRange.GetRandomFloat(0.0f, 1.0f) > ParamLoader.AvoidDefendSuccessAttackPowerPro)
                {
                    // A roll above AvoidDefendSuccessAttackPowerPro sends the player a be-attacked
                    // message and slows its current clip to a third of its speed, for example 1.5
                    // becomes 0.5. Otherwise both the player and MyControlPlayer receive
                    // GameFightingOutburst, so a larger parameter makes the outburst branch more
                    // likely.
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.Attacking_AvoidDefendSuccessBeAttacked);
                    player.m_Player.animationCtrl.SetCurrentAnimationSpeed(player.m_Player.animationCtrl.GetCurrentAnimationSpeed() / 3.0f);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingOutburst);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingOutburst);
                }
                break;
            // 防御成功;
            case GameFightingAttackResult.ShieldDefendSuccess:
            case GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood:
                // 判断是否防御成功后反击;
                if (MyRange.GetRandomFloat(0.0f, 1.0f) > ParamLoader.ShieldDefendSuccessAttackPowerPro)
                {
                    FingerGestures.SwipeDirection tempDir = player.GetAnimationSwordDir();
                    // A shield defense without an outburst first plays a big parried reaction at
                    // speed 0.5, in the direction of the player's current sword clip, and then
                    // sends the be-attacked message.
                    player.PlayAnimationBigReact(0.5f,tempDir);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.Attacking_AvoidDefendSuccessBeAttacked);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingOutburst);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingOutburst);
                }
                break;
            // 剑防御成功;
            case GameFightingAttackResult.SwordDefendSuccess:
                // 判断处于僵持状态概率;
                float pro = MyRange.GetRandomFloat(0.0f, 1.0f);
                // For a sword defense, a first roll at or below SwordDefendSuccessStalementPro
                // sends a stalemate message to both sides. Otherwise a second, independent roll
                // decides between an outburst and dizziness.
                if (pro <= ParamLoader.SwordDefendSuccessStalementPro)
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingStalemate);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingStalemate);
                }
                else
                {
                    pro = MyRange.GetRandomFloat(0.0f, 1.0f);
                    if (pro <= ParamLoader.SwordDefendSuccessAttackPowerPro)
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingOutburst);
                        // The controlled player receives GameFightingOutburst_ReadyTo before
                        // GameFightingOutburst, in that order.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingOutburst_ReadyTo);
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingOutburst);
                    }
                    else
                    {
                        // When neither roll succeeds, the dizzy start clip plays at speed 1 and
                        // ReceiveMessage is set false on the player's data.
                        player.m_Player.animationCtrl.PlayAnimation(1.0f, animation_type.React_Dizzy_Start);
                        player.m_dMyPlayerBaseData.ReceiveMessage = false;
                    }
                }
                break;
        }
    }
    // 击中时判定自己的播摊状态分支信息;
    public void FinishAttackJudgePlayerState(MyPlayerBase player)
    {
        // Defense failures and NoDefend send the player to idle. Results not listed do nothing.
        switch (player.m_dMyPlayerBaseData.currentGameFightingAttackResult)
        {
            // 无防御;
            case GameFightingAttackResult.NoDefend:
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                break;
            // 剑防御成功;
            case GameFightingAttackResult.SwordDefendSuccess:
                // When exactly one entry remains in listAttackAnimation, a successful defense
                // sends the player dizzy; with more entries it goes to idle. The shield and avoid
                // success cases below follow the same rule.
                if (player.m_dMyPlayerBaseData.listAttackAnimation.Count == 1)
                {
                    // 如果是教学过程;
                    if (TutorialStageControl.IsTutorial() && TutorialStageControl.TutorialFinished())
                    {
                        // The tutorial UI state changes only when IsTutorial and TutorialFinished
                        // are both true.
                        UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage4SlashAgain);
                    }
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);

                }
                break;
            // 剑防御失败;
            case GameFightingAttackResult.SwordDefendDefeat:
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                break;
            // 盾牌防御成功;
            case GameFightingAttackResult.ShieldDefendSuccess:
                if (player.m_dMyPlayerBaseData.listAttackAnimation.Count == 1)
                {
                    // 如果是教学过程;
                    if (TutorialStageControl.IsTutorial() && TutorialStageControl.TutorialFinished())
                    {
                        UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage4SlashAgain);
                    }
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                }
                break;
            // 盾牌防御成功但扣血;
            case GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood:
                if (player.m_dMyPlayerBaseData.listAttackAnimation.Count == 1)
                {
                    if (TutorialStageControl.IsTutorial() && TutorialStageControl.TutorialFinished())
                    {
                        UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage4SlashAgain);
                    }
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                }
                break;
            // 盾牌防御失败;
            case GameFightingAttackResult.ShieldDefendDefeat:
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                break;
            // 回避成功;
            case GameFightingAttackResult.AvoidDefendSuccess:
                if (player.m_dMyPlayerBaseData.listAttackAnimation.Count == 1)
                {
                    // 如果是教学过程;
                    if (TutorialStageControl.IsTutorial() && TutorialStageControl.TutorialFinished())
                    {
                        UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage4SlashAgain);
                    }
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                }
                break;
            // 回避失败;
            case GameFightingAttackResult.AvoidDefendDefeat:
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                break;
        }

    }

    // 获取滑动方向于动画对应表;
    public animation_type GetSwipeAnimation(FingerGestures.SwipeDirection dir)
    {
        // The default Attack_Small_Right covers None and any unlisted direction. Sides are
        // mirrored: a left swipe plays Attack_Small_Right_d and a right swipe Attack_Small_Left_d;
        // Up plays Attack_Small_Down and Down plays Attack_Small_Center.
        animation_type temp = animation_type.Attack_Small_Right;
        switch (dir)
        {
            case FingerGestures.SwipeDirection.Stab:
                temp = animation_type.Stab;
                break;
            case FingerGestures.SwipeDirection.Left_Attack:
                temp = animation_type.Attack_Small_Right_d;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                temp = animation_type.Attack_Small_Center;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
                temp = animation_type.Attack_Small_Left_d;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                temp = animation_type.Attack_Small_Down;
                break;
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                temp = animation_type.Attack_Small_Right;
                break;
            case FingerGestures.SwipeDirection.BendRight_Attack:
                temp = animation_type.Attack_Small_Left;
                break;
            case FingerGestures.SwipeDirection.BendUp_Attack:
                temp = animation_type.Attack_Small_Right_b;
                break;
            case FingerGestures.SwipeDirection.BendDown_Attack:
                temp = animation_type.Attack_Small_Left_b;
                break;
        }
        return temp;
    }

    // 获取滑动方向于剑大攻击对应表;
    public animation_type GetSwipeBigAttackAnimation(FingerGestures.SwipeDirection dir, ref FingerGestures.SwipeDirection swordDir)
    {
        // Starts from the current clip, so an unlisted direction returns the clip already playing
        // and leaves swordDir as it was passed. Bend swipes fold into left or right, and swordDir
        // reports the folded direction.
        animation_type temp = m_Player.animationCtrl.GetCurrentAnimationType();
        switch (dir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
            case FingerGestures.SwipeDirection.BendUp_Attack:
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                swordDir = FingerGestures.SwipeDirection.Left_Attack;
                temp = animation_type.Attack_Big_Right;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
            case FingerGestures.SwipeDirection.BendRight_Attack:
            case FingerGestures.SwipeDirection.BendDown_Attack:
                swordDir = FingerGestures.SwipeDirection.Right_Attack;
                temp = animation_type.Attack_Big_Left;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                swordDir = FingerGestures.SwipeDirection.Down_Attack;
                temp = animation_type.Attack_Big_Center;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                swordDir = FingerGestures.SwipeDirection.Up_Attack;
                temp = animation_type.Attack_Big_Down;
                break;
        }
        return temp;
    }
    // 获取被受击的动画;
    public animation_type GetBeHurtAnimaition(bool isBigHurt,FingerGestures.SwipeDirection dir)
    {

        // The default is React_Small_Center. Left-side swipes give Right reactions and right-side
        // swipes give Left ones. In the small branch Stab gives React_Big_Down; the big branch
        // does not list Stab, so there it falls back to React_Small_Center.
        animation_type temp = animation_type.React_Small_Center;
        if (isBigHurt == false)
        {
            switch (dir)
            {
                case FingerGestures.SwipeDirection.Left_Attack:
                case FingerGestures.SwipeDirection.BendUp_Attack:
                case FingerGestures.SwipeDirection.BendLeft_Attack:
                    temp = animation_type.React_Small_Right;
                    break;
                case FingerGestures.SwipeDirection.Right_Attack:
                case FingerGestures.SwipeDirection.BendRight_Attack:
                case FingerGestures.SwipeDirection.BendDown_Attack:
                    temp = animation_type.React_Small_Left;
                    break;
                case FingerGestures.SwipeDirection.Stab:
                    temp = animation_type.React_Big_Down;
                    break;
                case FingerGestures.SwipeDirection.Up_Attack:
                    temp = animation_type.React_Small_Down;
                    break;
                case FingerGestures.SwipeDirection.Down_Attack:
                    temp = animation_type.React_Small_Center;
                    break;
            }
        }
        else
        {
            switch (dir)
            {
                case FingerGestures.SwipeDirection.Left_Attack:
                case FingerGestures.SwipeDirection.BendUp_Attack:
                case FingerGestures.SwipeDirection.BendLeft_Attack:
                    temp = animation_type.React_Big_Right;
                    break;
                case FingerGestures.SwipeDirection.Right_Attack:
                case FingerGestures.SwipeDirection.BendRight_Attack:
                case FingerGestures.SwipeDirection.BendDown_Attack:
                    temp = animation_type.React_Big_Left;
                    break;
                case FingerGestures.SwipeDirection.Up_Attack:
                    temp = animation_type.React_Big_Down;
                    break;
                case FingerGestures.SwipeDirection.Down_Attack:
                    temp = animation_type.React_Big_Center;
                    break;
            }
        }
        return temp;
    }
    // 获取被受击的动画;
    public animation_type GetMyBeHurtAnimaition(bool isBigHurt, FingerGestures.SwipeDirection dir)
    {

        // The small branch mirrors GetBeHurtAnimaition: left-side swipes give React_Small_Left.
        // The big branch groups directions differently: BendUp and BendDown join Up for
        // React_Big_Down, and BendRight and BendLeft join Down for React_Big_Center. Stab is not
        // listed there and falls back to React_Small_Center.
        animation_type temp = animation_type.React_Small_Center;
        if (isBigHurt == false)
        {
            switch (dir)
            {
                case FingerGestures.SwipeDirection.Left_Attack:
                case FingerGestures.SwipeDirection.BendUp_Attack:
                case FingerGestures.SwipeDirection.BendLeft_Attack:
                    temp = animation_type.React_Small_Left;
                    break;
                case FingerGestures.SwipeDirection.Right_Attack:
                case FingerGestures.SwipeDirection.BendRight_Attack:
                case FingerGestures.SwipeDirection.BendDown_Attack:
                    temp = animation_type.React_Small_Right;
                    break;
                case FingerGestures.SwipeDirection.Stab:
                    temp = animation_type.React_Big_Down;
                    break;
                case FingerGestures.SwipeDirection.Up_Attack:
                    temp = animation_type.React_Small_Down;
                    break;
                case FingerGestures.SwipeDirection.Down_Attack:
                    temp = animation_type.React_Small_Center;
                    break;
            }
        }
        else
        {
            switch (dir)
            {
                case FingerGestures.SwipeDirection.Left_Attack:
                    temp = animation_type.React_Big_Right;
                    break;
                case FingerGestures.SwipeDirection.Right_Attack:
                    temp = animation_type.React_Big_Left;
                    break;
                // 小范围滑到这下
                case FingerGestures.SwipeDirection.Up_Attack:
                case FingerGestures.SwipeDirection.BendUp_Attack:
                case FingerGestures.SwipeDirection.BendDown_Attack:
                    temp = animation_type.React_Big_Down;
                    break;
      
                // 往中间滑;
                case FingerGestures.SwipeDirection.Down_Attack:
                case FingerGestures.SwipeDirection.BendRight_Attack:
                case FingerGestures.SwipeDirection.BendLeft_Attack:
                    temp = animation_type.React_Big_Center;
                    break;
            }
        }
        return temp;
    }
    // 获取滑动方向于多人剑防御动画对应表;
    public animation_type GetSwipeDefendAttackAnimation(FingerGestures.SwipeDirection dir)
    {
        // Starts from the current clip, so an unlisted direction returns it unchanged. Down maps
        // to Player_Parried_Down and Up to Player_Parried_Center, the reverse of the attack table,
        // where Up plays Attack_Small_Down.
        animation_type temp = m_Player.animationCtrl.GetCurrentAnimationType();
        switch (dir)
        {
            case FingerGestures.SwipeDirection.Left_Attack:
            case FingerGestures.SwipeDirection.BendUp_Attack:
            case FingerGestures.SwipeDirection.BendLeft_Attack:
                temp = animation_type.Player_Parried_Right;
                break;
            case FingerGestures.SwipeDirection.Right_Attack:
            case FingerGestures.SwipeDirection.BendRight_Attack:
            case FingerGestures.SwipeDirection.BendDown_Attack:
                temp = animation_type.Player_Parried_Left;
                break;
            case FingerGestures.SwipeDirection.Down_Attack:
                temp = animation_type.Player_Parried_Down;
                break;
            case FingerGestures.SwipeDirection.Up_Attack:
                temp = animation_type.Player_Parried_Center;
                break;
        }
        return temp;
    }

    /// <summary>
    /// Does nothing in this class. Because it is virtual, derived players can supply their own
    /// behavior.
    /// </summary>
    public virtual void DebugFSM()
    {

    }

}
