using crystalnet.Abstract;
using crystalnet.Core;

namespace crystalnet
{
  /// <summary>
  /// Global state shared by the game loop and every component.
  /// </summary>
  public static class GameState
  {
    /// <summary>
    /// Resources are looked up under this folder; it is usable before the game sets it, since
    /// static resources may load first.
    /// </summary>
    public static string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
    public static GameScreen CurrentGameScreen = GameScreen.Game;

    /// <summary>
    /// The canvas is the level's extent; the view is the window's client area.
    /// </summary>
    public static Camera GameCamera = new(8300, 2025, 1264, 721);

    public static ComponentsHandler Phase1Components = new();

    /// <summary>
    /// Components spawned during updates wait here until the next pass adds them to the list.
    /// </summary>
    public static Queue<BaseComponent> ComponentQueue = new();

    public static ComponentsHandler GetCurrentGameScreenComponentsHandler()
    {
      return Phase1Components;
    }
  }
}
