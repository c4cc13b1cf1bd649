/// <summary>
/// The screen UISceneCtrl opens once the menu scene has loaded.
/// </summary>
public enum UIInterface
{
    MainMenu,
    GameLevel,
    WeaponMain_Equipments,
    WeaponMain_Gems,
    WeaponMain_potion,
    Role,
    GiftPack
}
