/// <summary>
/// What the loading scene loads next. Loading_UI must stay 0: the static field's default decides the
/// first boot.
/// </summary>
public enum LoadGameScene
{
    Loading_UI = 0,
    Loading_Playing = 1
}
