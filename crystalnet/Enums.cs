/*
 * Directions for moving and facing, and the screens the game shows.
 */
namespace crystalnet
{
  public enum Direction
  {
    LEFT,
    RIGHT,
    UP,
    DOWN
  }

  public enum GameScreen
  {
    Game,
    GameOver,
    MissionPassed
  }
}
