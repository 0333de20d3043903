/*
 * Process-wide static score, health and gauge values that Player reads and changes. They reset
 * only when the process restarts.
 */
namespace ShadowOdyssey.State
{
  class Stats
  {
    public static int Score = 0;

    public static int MaxPlayerHealth = 100;
    public static int PlayerHealth = 100;

    public static int MaxPlayerGauge = 100;
    public static int PlayerGauge = 100;

    public static void IncreaseScore(int score)
    {
      Score += score;
    }
  }
}
