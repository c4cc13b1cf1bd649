/// <summary>
/// The back, coin and diamond buttons of a screen's money bar.
/// </summary>
public enum UICoinAndDiamondButton
{
    BackClicked,
    CoinClicked,
    DiamandClicked
}
