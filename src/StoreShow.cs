/// <summary>
/// The page the store opens on.
/// </summary>
public enum StoreShow
{
    Coin,
    Diamond
}
