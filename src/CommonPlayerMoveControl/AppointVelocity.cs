namespace CommonPlayerMoveControl
{
    /// <summary>
    /// Moves on with whatever velocity was set, on the ground.
    /// </summary>
    class AppointVelocity : State<Player>
    {
        private static AppointVelocity instance;
        private AppointVelocity() { }
        public static AppointVelocity GetInstance()
        {
            if (instance == null)
            {
                instance = new AppointVelocity();
            }
            return instance;
        }

        public override void Execute(Player player)
        {
            player.Translate(true);
        }
    }
}
