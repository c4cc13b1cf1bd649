namespace Players_BlackKnightStates
{
    /// <summary>
    /// The knight's only current state. It is entered while the knight is built, before its model
    /// exists, so Enter touches nothing; the fighting itself runs in the MyPlayerBase sub-machine
    /// that GlobalPlayerState drives. GameStart (to the AI) and BeControlled (to the player's own
    /// knight, which MyControlPlayer drives) only confirm the knight is ready; its sub-machine
    /// stays empty until a state message arrives.
    /// </summary>
    public class GameStartState : State<Players_BlackKnight>
    {
        private static GameStartState instance;
        private GameStartState() { }
        public static GameStartState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameStartState();
            }
            return instance;
        }

        public override bool OnMessage(Players_BlackKnight player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.GameStart:
                case FSMMessageType.BeControlled:
                    return true;
            }
            return false;
        }
    }
}
