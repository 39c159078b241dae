/// <summary>
/// Holds the current game state; a game starts in the menus.
/// </summary>
public static class TempData
{
    public static GameState GameState;
}
