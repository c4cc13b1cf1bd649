using UnityEngine;

namespace CommonPlayerMoveControl
{
    /// <summary>
    /// Walks to m_pMoveParameter.runDestination with the velocity SetCurrentRunMode set (a unit
    /// vector toward it), turning to face the way, then snaps onto the spot and falls back to
    /// the Idle run mode, which the waiting states take as arrival.
    /// </summary>
    class Arrive : State<Player>
    {
        private static Arrive instance;
        private Arrive() { }
        public static Arrive GetInstance()
        {
            if (instance == null)
            {
                instance = new Arrive();
            }
            return instance;
        }

        public override void Enter(Player player)
        {
            player.PlayWalkAni();
        }

        public override void Execute(Player player)
        {
            if (player.IfArriveDestination())
            {
                player.SetToDestation(player.m_dPlayerData.m_pMoveParameter.runDestination);
                player.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
                return;
            }
            player.Translate(true);
            player.RotateToTheRotation(player.GetVelocity());
            player.RotateDeltaTime(ParamLoader.GameUpdateTime);
        }
    }
}
