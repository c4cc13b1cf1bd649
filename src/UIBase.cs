/// <summary>
/// What every screen and creator has in common. Show is not here, since UI_WeaponMain takes an
/// argument to it.
/// </summary>
public interface UIBase
{
    void Hide();
    void EnableButtons();
    void DisableButtons();
    bool IsShowing();
}
