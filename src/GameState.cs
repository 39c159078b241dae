/// <summary>
/// Game phase held in TempData.GameState; Menus is the starting value.
/// </summary>
public enum GameState
{
    Menus,
    Playing
}
