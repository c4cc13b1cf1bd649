/// <summary>
/// The buttons of the lose panels. Done takes the way back; each Continue value names the panel
/// whose button was pressed; Coin and Diamand pick a store page.
/// </summary>
public enum FighitingLoseButtons
{
    Done,
    Continue_Reward,
    Continue_Drop,
    Continue_LevelUp,
    Coin,
    Diamand,
}
