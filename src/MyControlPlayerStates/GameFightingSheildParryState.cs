/*
 * Runs the shield block as a singleton state. Enter raises the block stance. Holding keeps it for
 * at least SheildDefendTime, renewed while the shield button is touched or pressed again, and
 * Uping returns to idle. When an enemy hit lands, OnMessage uses the attack type to decide whether
 * the block stops it. A stopped hit is charged against ShieldCurrentNumber, with the rest going to
 * blood once the shield runs out. A block reaction then plays in DefendRightTime. The shield
 * button's pressed flag is consumed here, and Exit clears the input pool except during an
 * unfinished tutorial.
 */
using UnityEngine;

namespace MyControlPlayerStates
{
    class GameFightingSheildParryState : State<MyControlPlayer>
    {
        /// <summary>
        /// One shared instance; per-player block progress lives in m_dMyControlePlayerData.
        /// </summary>
        private static GameFightingSheildParryState instance = null;

        private GameFightingSheildParryState() { }

        /// <summary>
        /// The first call creates the instance; every later call returns that same object.
        /// </summary>
        public static GameFightingSheildParryState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingSheildParryState();
            }
            return instance;
        }

        public override void Enter(MyControlPlayer player)
        {
            player.m_dMyControlePlayerData.hasClearPool = false;
            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, 0.1f, animation_type.Player_Block_Stance);
            
            player.m_dMyControlePlayerData.m_sCurrentSheildParryState = SheildParryStates.Downing;
            // Consumes the press that led here, so Holding does not count it as a second press and
            // renew the block.
            InputPool.buttonShieldIsPressed = false;
        }

        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.m_sCurrentSheildParryState)
            {
                case SheildParryStates.Downing:
                    // Downing lasts a single call: it starts the minimum block time and moves
                    // straight to Holding.
                    player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(ParamLoader.SheildDefendTime);
                    player.m_dMyControlePlayerData.m_sCurrentSheildParryState = SheildParryStates.Holding;
                    break;
                case SheildParryStates.Holding:
                    // While the button is touched, or before the timer ends, the block holds.
                    // After that, a new press starts another full SheildDefendTime and consumes
                    // the press; with no press, the block ends.
                    if (player.m_dMyControlePlayerData.m_TimeRegualor1.IsTimeEnd() && !InputPool.buttonShieldIsTouching)
                    {
                        if (InputPool.buttonShieldIsPressed)
                        {
                            player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(ParamLoader.SheildDefendTime);
                            InputPool.buttonShieldIsPressed = false;
                        }
                        else
                        {
                            player.m_dMyControlePlayerData.m_sCurrentSheildParryState = SheildParryStates.Uping;
                        }
                    }
                    break;
                case SheildParryStates.Uping:
                    // Uping does not wait for an animation; the player goes to idle on the next
                    // call.
                    player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
                    break;

                case SheildParryStates.DefendRightTime:

                    // After the block reaction finishes, a still-touched button returns to the
                    // stance and Holding. The timer is not restarted, so if it has already ended,
                    // releasing the button ends the block.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish())
                    {
                        if (InputPool.buttonShieldIsTouching)
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(0.15f, animation_type.Player_Block_Stance);
                            player.m_dMyControlePlayerData.m_sCurrentSheildParryState = SheildParryStates.Holding;
                        }
                        else
                        {
                            player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
                        }
                    }
                    break;
            }

        }

        public override void Exit(MyControlPlayer player)
        {
            // During a tutorial that has not finished, the input pool is kept on exit; otherwise
            // it is cleared.
            if (TutorialStageControl.IsTutorial() &&
            !TutorialStageControl.TutorialFinished())
            {
            }
            else
            {
                InputPool.ClearPool();
            }
        }

        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Attacking_HurtTime:
                    // Takes attack type and direction from the hit's data. Kinds other than
                    // NormalAttack and SpecialAttackSeparate keep the sword and All defaults.
                    AnimationParaBase animationPara = (AnimationParaBase)(telegram.extraInfo);

                    AttackType attackType = AttackType.sword;
                    FingerGestures.SwipeDirection swordDir = FingerGestures.SwipeDirection.All;

                    if (animationPara.animationKind == AnimationKind.NormalAttack)
                    {
                        AnimationParaNormalAttack animationNormalAttackPara = (AnimationParaNormalAttack)animationPara;
                        attackType = animationNormalAttackPara.attackType;
                        swordDir = animationNormalAttackPara.swordDir;
                    }
                    else if (animationPara.animationKind == AnimationKind.SpecialAttackSeparate)
                    {
                        AnimationParaSpecialSeparate animationSpecialSeparatePara = (AnimationParaSpecialSeparate)animationPara;
                        attackType = animationSpecialSeparatePara.attackType;
                        swordDir = animationSpecialSeparatePara.attackDir;
                    }

                    bool isDefendLeft = true;
                    // Only a shield-type attack gets through the block. Foot, head, sword and any
                    // unlisted type keep isDefendLeft true and are blocked.
                    switch (attackType)
                    {
                        case AttackType.foot:
                            isDefendLeft = true;
                            break;
                        case AttackType.head:
                            isDefendLeft = true;
                            break;
                        case AttackType.shield:
                            isDefendLeft = false;
                            break;
                        case AttackType.sword:
                            isDefendLeft = true;
                            break;
                    }


                    if (!isDefendLeft)
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingBeinjured);
                    }
                    else
                    {
                        GameDataSave.AddDialyTaskShieldDefendSuccess();
                        GameDataSave.AddAchievementShieldDefendSuccess();

                        // The AI's hit damage is turned into a shield cost by integer division,
                        // with a minimum of 1. For example, a hit of 25 with
                        // ShieldDefendAttackHurtPer 10 costs 2, and a hit of 5 costs 1.
                        int enemyHurtBlood = GamePlayingCtrl.GetInstance().AIPlayer.m_player.GetAIHurtBlood(GamePlayingCtrl.GetInstance().AIPlayer.m_player.m_dMyPlayerBaseData.currentAttackType);
                        int shieldCutBlood = Mathf.Max(1, enemyHurtBlood / player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldDefendAttackHurtPer);
                        int shieldHave = player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber;

                        // With enough shield, the whole hit is absorbed: the shield drops by the
                        // cost, must-kill capacity is refilled and the AI is told the defend
                        // succeeded.
                        if (shieldHave >= shieldCutBlood)
                        {
                            AudioController.GetInstance().PlaySound(AudioName.SFX_block, 0.2f);
                            player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber =
                            Mathf.Max(0, shieldHave - shieldCutBlood);

                            UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubShield, -shieldCutBlood);

                            UI_Manage.GetInstance().uiFightingCreator.GetMustKillCtrl().AddMustKillCapacity(ParamLoader.MustKillShieldDefendSuccessReback);

                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_ShieldDefendSuccess);
                        }
                        else
                        {
                            AudioController.GetInstance().PlaySound(AudioName.SFX_shield_broke, 0.08f);
                            // When the shield is short, it breaks, and blood takes the damage the
                            // remaining shield could not cover. For example, a hit of 25 with per
                            // 10 and 1 shield gives 25 - 10 = 15, and with no shield the full 25
                            // goes to blood.
                            int finalBlood = enemyHurtBlood - shieldHave * player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldDefendAttackHurtPer;
                            if (shieldHave > 0)
                            {
                                player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber = 0;

                                UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubShield, -shieldHave);
                            }

                            UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GeDangGongPo);

                            // A fatal hit sends GameFightingDie to the game controller entity and
                            // returns before the camera shake and block animation.
                            if (player.m_dMyControlePlayerData.controlPlayer.m_player.SubBloodIsDie(finalBlood, true) == SubBloodState.Die)
                            {
                                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
                                return true;
                            }

                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_ShieldDefendSuccess_WithSubBlood);
                        }

                        // Reached for both the absorbed and the broken block, as long as the
                        // player survived.
                        GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake, CameraShakeType.MyShieldDefendSuccess);
                        PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.SwordHitEffect, 0.25f, player.m_dMyControlePlayerData.controlPlayer.transformShieldPoint.position);

                        animation_type tempType = animation_type.Player_Block_Center_B;
                        // Chooses the block reaction from the attack direction. Up directions use
                        // Right_B; LEFT and both down diagonals use Left_B; All and any unlisted
                        // direction, such as RIGHT, keep Center_B.
                        switch (swordDir)
                        {
                            case FingerGestures.SwipeDirection.All:
                                tempType = animation_type.Player_Block_Center_B;
                                break;
                            case FingerGestures.SwipeDirection.DOWN:
                                tempType = animation_type.Player_Block_Down_B;
                                break;
                            case FingerGestures.SwipeDirection.UP:
                            case FingerGestures.SwipeDirection.UPLEFT:
                            case FingerGestures.SwipeDirection.UPRIGHT:
                                tempType = animation_type.Player_Block_Right_B;
                                break;
                            case FingerGestures.SwipeDirection.LEFT:
                            case FingerGestures.SwipeDirection.DOWNLEFT:
                            case FingerGestures.SwipeDirection.DOWNRIGHT:
                                tempType = animation_type.Player_Block_Left_B;
                                break;
                        }
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, tempType);
                        // DefendRightTime waits for this speed-2 reaction to finish before
                        // returning to Holding or to idle.
                        player.m_dMyControlePlayerData.m_sCurrentSheildParryState = SheildParryStates.DefendRightTime;
                    }

                    return true;
            }

            return false;
        }
    }
}
