using System.Diagnostics;
using SFML.Graphics;
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using ShadowOdyssey.State;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShadowOdyssey.Tests
{
  /// <summary>
  /// Runs the game loop as Game does, on a fresh phase for each test, with keys held on the X
  /// display as a player holds them.
  /// </summary>
  public abstract class Loop : IDisposable
  {
    static readonly RenderWindow Window = new(new Form().Handle);

    protected static List<BaseComponent> Components => GameState.Phase1Components.ComponentsList;

    protected Loop()
    {
      Components.Clear();
      GameState.ComponentQueue.Clear();
      GameState.CurrentGameScreen = GameScreen.Game;
      Stats.Score = 0;
      Stats.PlayerHealth = Stats.MaxPlayerHealth;
      Stats.PlayerGauge = Stats.MaxPlayerGauge;
    }

    protected static void Tick(int ticks = 1)
    {
      for (int i = 0; i < ticks; i++)
        GameState.GetCurrentGameScreenComponentsHandler().OperateOnComponents(Window);
    }

    /// <summary>
    /// Runs the program to its end and answers what it printed.
    /// </summary>
    protected static string Run(string program, string arguments)
    {
      using Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
      string output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      return output;
    }

    protected static void Hold(string key) => Run("xdotool", "keydown " + key);

    protected static void Release(string key) => Run("xdotool", "keyup " + key);

    /// <summary>
    /// Holds the key for one tick, then lets it go.
    /// </summary>
    protected static void Press(string key)
    {
      Hold(key);
      Tick();
      Release(key);
    }

    public void Dispose()
    {
      Release("Left Right D S A R Escape");
    }
  }
}
