/// <summary>
/// Tabs of the bundles panel. Bundles must stay 0, the default of UI_SevenDayAndLimitedBuy's field.
/// </summary>
public enum SevenDayButtonKinds
{
    Bundles = 0
}
