/// <summary>
/// Which parts of the coin and diamond bar show: all, or without the back button.
/// </summary>
public enum CoinsShowPart
{
    All,
    CoinAndDiamond
}
