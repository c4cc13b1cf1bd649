/// <summary>
/// FightingReady is 0 and MainMenu is 1, so reordering swaps their underlying values.
/// </summary>
public enum WhichCallWeapon
{
    /// <summary>
    ///     备战界面
    /// </summary>
    FightingReady,

    /// <summary>
    ///     进入游戏有装备清单下面的找装备界面
    /// </summary>
    MainMenu
}
