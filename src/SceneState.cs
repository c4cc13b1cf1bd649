/// <summary>
/// What an arena scene starts when it loads: the menus or a fight.
/// </summary>
public enum SceneState
{
    ForUI = 0,
    ForFighting = 1
}
