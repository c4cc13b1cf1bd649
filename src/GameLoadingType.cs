/// <summary>
/// Layouts of the loading screen.
/// </summary>
public enum GameLoadingType
{
    LoadingScene
}
