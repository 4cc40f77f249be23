/// <summary>
/// The three modes Gameplay.GAMEMODE can hold, set by menus before play.
/// </summary>
public enum GameMode
{
    STAGE,
    CLASSIC,
    CHANGELLE
}
