namespace Players_BlackKnightStates
{
    /// <summary>
    /// Runs the knight's MyPlayerBase sub-machine (m_dMyPlayerBaseData.m_pSubMathchine) each
    /// frame and routes telegrams to it: a state message changes its state to the matching
    /// Common* state, anything else goes to that state's OnMessage.
    /// </summary>
    public class GlobalPlayerState : State<Players_BlackKnight>
    {
        private static GlobalPlayerState instance;
        private GlobalPlayerState() { }
        public static GlobalPlayerState GetInstance()
        {
            if (instance == null)
            {
                instance = new GlobalPlayerState();
            }
            return instance;
        }

        public override void Execute(Players_BlackKnight player)
        {
            player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
        }

        public override bool OnMessage(Players_BlackKnight player, Telegram telegram)
        {
            State<MyPlayerBase> newState = GetStateOfMessage(player, telegram.msg);
            if (newState != null)
            {
                player.m_dMyPlayerBaseData.m_pSubMathchine.ChangeState(newState);
                return true;
            }
            return player.m_dMyPlayerBaseData.m_pSubMathchine.HandleMessage(telegram);
        }

        /// <summary>
        /// The sub-state a message asks for, or null for a message the current sub-state takes.
        /// GameFightingAttack plays the head of the attack queue: a special attack when it is one,
        /// else (normal or part of a combination, or an empty queue that the attack refills) the
        /// normal attack.
        /// </summary>
        private static State<MyPlayerBase> GetStateOfMessage(MyPlayerBase player, FSMMessageType msg)
        {
            switch (msg)
            {
                case FSMMessageType.WaitingTouchFightingState:
                    return CommonWaitingTouchFightingState.WaitingTouchFingtingState.GetInstance();
                case FSMMessageType.GameFightingIdle:
                    return CommonGameFightingIdle.GameFightingIdle.GetInstance();
                case FSMMessageType.GameFightingAttack:
                    if (player.m_dMyPlayerBaseData.listAttackAnimationKind.Count > 0
                        && player.m_dMyPlayerBaseData.listAttackAnimationKind[0] == AnimationKind.SpecialAttack)
                    {
                        return CommonGameFightingSpecialAttack.GameFightingSpecialAttack.GetInstance();
                    }
                    return CommonGameFightingNormalAttack.GameFightingNormalAttack.GetInstance();
                case FSMMessageType.GameFightingDizzy:
                    return CommonGameFightingDizzy.GameFightingDizzy.GetInstance();
                case FSMMessageType.Attacking_AvoidDefendSuccessBeAttacked:
                    return CommonGameFightingAvoidSuccessBeAttacked.GameFightingAvoidSuccessBeAttacked.GetInstance();
                case FSMMessageType.GameFightingOutburst:
                    return CommonGameFightingOutburst.GameFightingOutburst.GetInstance();
                case FSMMessageType.GameFightingStalemate:
                    return CommonGameFightingStalemate.GameFightingStalemate.GetInstance();
                case FSMMessageType.GameFightingTransition:
                    return CommonGameFightingTransition.GameFightingTransition.GetInstance();
                case FSMMessageType.GameFightingMustKill:
                    return CommonGameFightingMustKill.GameFightingMustKill.GetInstance();
                case FSMMessageType.GameFightingDie:
                    return CommonGameFightingDie.GameFightingDie.GetInstance();
                case FSMMessageType.GameFingtingWin:
                    return CommonGameFightingWin.GameFightingWin.GetInstance();
                case FSMMessageType.GameFingtingGiveUp:
                    return CommonGameFightingGiveUp.GameFightingGiveUp.GetInstance();
                case FSMMessageType.GameFightingRetry:
                    return CommonGameFightingRetry.GameFightingRetry.GetInstance();
            }
            return null;
        }
    }
}
