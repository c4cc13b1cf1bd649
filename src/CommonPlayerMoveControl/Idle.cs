namespace CommonPlayerMoveControl
{
    /// <summary>
    /// Standing still. Player.SetCurrentRunMode calls Enter and Exit itself; the move machine
    /// only runs Execute.
    /// </summary>
    class Idle : State<Player>
    {
        private static Idle instance;
        private Idle() { }
        public static Idle GetInstance()
        {
            if (instance == null)
            {
                instance = new Idle();
            }
            return instance;
        }

        public override void Enter(Player player)
        {
            player.SetVelocity(player.m_dPlayerData.steering.DoIdleWork());
        }
    }
}
