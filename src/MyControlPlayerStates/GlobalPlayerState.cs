/*
 * Routes messages sent to a MyControlPlayer's state machine. Each recognised message switches the
 * player's FSM to the matching state's shared instance. The Enter, Execute and Exit hooks do
 * nothing, so this state acts only through OnMessage. The class keeps no per-player data; the
 * player arrives as a parameter on each call.
 */
using UnityEngine;

namespace MyControlPlayerStates
{
    public class GlobalPlayerState : State<MyControlPlayer>
    {
        /// <summary>
        /// Created lazily on the first GetInstance call and then returned to every caller, so all
        /// players share this one object.
        /// </summary>
        private static GlobalPlayerState instance = null;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain the state.
        /// </summary>
        private GlobalPlayerState() { }

        /// <summary>
        /// The first call creates the instance and later calls return the same object.
        /// </summary>
        public static GlobalPlayerState GetInstance()
        {
            if (instance == null)
            {
                instance = new GlobalPlayerState();
            }

            return instance;
        }

        /// <summary>
        /// Empty lifecycle hooks: entering, updating or leaving this state changes nothing on the
        /// player.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            
        }

        public override void Execute(MyControlPlayer player)
        {
            
        }

        public override void Exit(MyControlPlayer player)
        {
            
        }

        /// <summary>
        /// Switches on telegram.msg and calls ChangeState on the player's FSM with the target
        /// state's singleton. For example, GameFightingDie moves the player into
        /// GameFightingDieState and returns true, telling the caller the message was handled.
        /// </summary>
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.GameStart:
                    player.GetFSM().ChangeState(GameStartState.GetInstance());
                    return true;

                case FSMMessageType.WaitingTouchFightingState:
                    player.GetFSM().ChangeState(GameWaitingTouchFighting.GetInstance());
                    return true;

                case FSMMessageType.GameFightingIdle:
                    player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingBeinjured:
                    player.GetFSM().ChangeState(GameFightingBeinjuredState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingOutburst:
                    player.GetFSM().ChangeState(GameFightingOutburstState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingAttack:
                    player.GetFSM().ChangeState(GameFightingAttackState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingShield:
                    player.GetFSM().ChangeState(GameFightingSheildParryState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingAvoid:
                    player.GetFSM().ChangeState(GameFightingAvoidState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingMustKill:
                    player.GetFSM().ChangeState(GameFightingMustKillState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingStalemate:
                    player.GetFSM().ChangeState(GameFightingStalemate.GetInstance());
                    return true;

                case FSMMessageType.GameFightingDie:
                    player.GetFSM().ChangeState(GameFightingDieState.GetInstance());
                    return true;

                case FSMMessageType.GameFingtingWin:
                    player.GetFSM().ChangeState(GameFightingWinState.GetInstance());
                    return true;

                case FSMMessageType.GameFightingTransition:
                    player.GetFSM().ChangeState(GameFightingTransitionState.GetInstance());
                    return true;

                case FSMMessageType.GameFingtingGiveUp:
                    player.GetFSM().ChangeState(GameFightingGiveUpState.GetInstance());
                    break;

                case FSMMessageType.GameFightingRetry:
                    player.GetFSM().ChangeState(GameFightingRetryState.GetInstance());
                    break;
            }

            // Messages that match no case reach this line and are reported as unhandled.
            return false;
        }
    }
}
