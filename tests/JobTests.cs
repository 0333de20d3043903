/*
 * xUnit tests drive the game one tick at a time through members inherited from Loop, such as
 * Components, Tick, Hold, Press, Release and Run. They check positions, actor states, Stats and
 * the current screen against exact numbers. Most tests build a small scene of a player on a floor
 * with walls, enemies or projectiles. Two of them open the real window, one in this process and
 * one in a separate mono process.
 */
using System.Diagnostics;
using crystalnet;
using crystalnet.Core;
using ShadowOdyssey.Components;
using ShadowOdyssey.Elements;
using ShadowOdyssey.State;

namespace ShadowOdyssey.Tests
{
  /// <summary>
  /// One test a job of the game.
  /// </summary>
  public class JobTests : Loop
  {
    /// <summary>
    /// This throws InvalidCastException if the player's actor is not a StatefulActor.
    /// </summary>
    static string State(Player player) => ((StatefulActor)player.Actor).GetCurrentState();

    /// <summary>
    /// A player above a floor whose top is at 272: two falls of 14 bring it to rest at 208.
    /// </summary>
    static Player OnFloor()
    {
      Player player = new();
      Components.AddRange([player, new Boundary(0, 272, 2000, 50)]);
      return player;
    }

    [Fact]
    public void StartLoadsPhase1AndTheCameraFollowsThePlayer()
    {
      Game game = new();
      Assert.Single(Components.OfType<Player>());
      Assert.Single(Components.OfType<Map>());
      Assert.Single(Components.OfType<Layout>());
      // The level is expected to hold 51 bats, and no two stars may share a position.
      Assert.Equal(51, Components.OfType<Bat>().Count());
      Assert.Equal(Components.OfType<Star>().Count(), Components.OfType<Star>().Select(star => (star.GetX(), star.GetY())).Distinct().Count());
      Player player = Components.OfType<Player>().Single();

      game.Show();
      // The message loop is pumped for two seconds so the game runs its own ticks before it is
      // stopped.
      for (DateTime end = DateTime.Now.AddSeconds(2); DateTime.Now < end;) Application.DoEvents();
      game.StopTrack();
      game.Dispose();
      Application.DoEvents();

      Assert.True(player.GetY() > 180);
      // This is Camera.Follow's vertical rule with a view 721 high on a canvas 2025 high, so Y
      // stays between 0 and 1304.
      Assert.Equal(Math.Max(0, Math.Min(player.GetY() + player.GetHeight() / 2 - 721 / 2, 2025 - 721)), GameState.GameCamera.Y);
    }

    [Fact]
    public void ArrowsWalkSevenAPixelsATickUntilAWallWhileGravityPullsFourteen()
    {
      Player player = OnFloor();
      Components.Add(new Boundary(320, 0, 50, 272));

      Hold("Right");
      Tick();
      // The first tick moves the player 7 right and 14 down, from 220, 180 to 227, 194.
      Assert.Equal((227, 194, "WALKING"), (player.GetX(), player.GetY(), State(player)));
      Tick(9);
      Release("Right");
      // Ten ticks of 7 would reach 290, but the wall at x 320 stops the player at 269. The second
      // fall already rested it at 208.
      Assert.Equal((269, 208), (player.GetX(), player.GetY()));

      Tick();
      Assert.Equal("IDLE", State(player));
      Press("Left");
      // The expected 269 - 7 = 262 means Press moves the player within the call.
      Assert.Equal(262, player.GetX());
    }

    [Fact]
    public void DJumpsUntil150IsCountedThenLandsOnTheFloor()
    {
      Player player = OnFloor();
      // Three ticks let the player land before the jump.
      Tick(3);
      Press("D");
      Assert.Equal("JUMPING_UP", State(player));

      Tick(23);
      // Rising 14 a tick for 23 ticks gives 208 - 322 = -114 when the state turns to LANDING.
      Assert.Equal(("LANDING", 208 - 23 * 14), (State(player), player.GetY()));
      Tick(40);
      // Falling back 322 pixels at 14 a tick takes 23 ticks, so 40 ticks leave time to land and go
      // idle.
      Assert.Equal(("IDLE", 208), (State(player), player.GetY()));
    }

    [Fact]
    public void SAndAFireTheWayThePlayerLastWalked()
    {
      Player player = OnFloor();
      Tick(3);
      Press("S");
      Fireball fireball = GameState.ComponentQueue.OfType<Fireball>().Single();
      // S costs 5 gauge, and A below costs 10 more, giving 85.
      Assert.Equal(95, Stats.PlayerGauge);
      Tick(2);
      Assert.True(fireball.GetX() > player.GetX() + player.GetWidth());
      Tick(24);
      Assert.DoesNotContain(fireball, Components);

      // Walking left turns the player, so A fires to the left.
      Press("Left");
      Press("A");
      Flameball flameball = GameState.ComponentQueue.OfType<Flameball>().Single();
      Assert.Equal(85, Stats.PlayerGauge);
      Tick(3);
      Assert.True(flameball.GetX() + flameball.GetWidth() < player.GetX());
    }

    [Fact]
    public void ASlimeHurtsAndThePlayerCantBeHitAgainFor40Ticks()
    {
      Player player = OnFloor();
      Components.Add(new Slime(220, 200, 0, Direction.RIGHT));

      Tick();
      Assert.Equal(95, Stats.PlayerHealth);
      Assert.Equal(Colors.Damaged, player.Sprite.Color);
      // The first hit costs 5, and ticks 2 to 40 take nothing. The 41st tick hits again and brings
      // health to 90.
      Tick(39);
      Assert.Equal(95, Stats.PlayerHealth);
      Tick();
      Assert.Equal(90, Stats.PlayerHealth);
    }

    [Fact]
    public void EnemiesPatrolHopAndThrowIceKnives()
    {
      Slime slime = new(1000, 1000, 50, Direction.RIGHT);
      Bat bat = new(3000, 1000, 50, Direction.RIGHT);
      Cyro cyro = new([(5000, 1000), (6000, 500)], 10);
      Components.AddRange([slime, bat, cyro]);

      Tick(8);
      Assert.Equal((Direction.LEFT, Direction.LEFT), (slime.Face, bat.Face));
      Assert.True(bat.GetY() < 1000);
      Tick(2);
      // A pass empties ComponentQueue before updating, so a count after a tick sees only the
      // knives thrown during that tick.
      Assert.Equal(4, GameState.ComponentQueue.OfType<IceKnife>().Count());
      Tick(10);
      Assert.Equal((6000, 500), (cyro.GetX(), cyro.GetY()));
      Assert.Equal(4, GameState.ComponentQueue.OfType<IceKnife>().Count());
      Tick(5);
      Assert.Equal(Direction.RIGHT, slime.Face);
    }

    [Fact]
    public void AFireballKillsASlimeAtOnceAndAFlameballABat()
    {
      Slime slime = new(1000, 1000, 100, Direction.RIGHT);
      Bat bat = new(3000, 1000, 100, Direction.RIGHT);
      Components.AddRange([slime, bat, new Fireball(1010, 1010, Direction.RIGHT, 500), new Flameball(3010, 1000, Direction.RIGHT, 1000)]);

      Tick();
      Assert.DoesNotContain(slime, Components);
      Assert.DoesNotContain(bat, Components);
    }

    [Fact]
    public void TouchingAStarTakesItAndScores1000()
    {
      Star star = new(220, 250);
      Components.AddRange([new Player(), star]);

      Tick();
      Assert.DoesNotContain(star, Components);
      Assert.Equal(1000, Stats.Score);
    }

    static readonly List<object> Rendered = [];

    class Probe : crystalnet.Abstract.BaseComponent
    {
      public override void Render(SFML.Graphics.RenderWindow renderWindow) => Rendered.Add(this);
    }

    class RecordedLayout : Layout
    {
      public override void Render(SFML.Graphics.RenderWindow renderWindow) => Rendered.Add(this);
    }

    [Fact]
    public void EachTickQueuedComponentsJoinTheDestroyedLeaveAndTheBarIsDrawnOnTop()
    {
      Rendered.Clear();
      Probe first = new(), second = new(), above = new() { Z = 1 }, destroyed = new() { Destroy = true };
      RecordedLayout bar = new();
      Components.AddRange([bar, above, first, destroyed]);
      GameState.ComponentQueue.Enqueue(second);

      Tick();
      // Among Z 0, first keeps its list place and second follows because queued components are
      // appended. The bar is added first yet drawn last, after above at Z 1. The destroyed probe
      // is removed before drawing.
      Assert.Equal([first, second, above, bar], Rendered);
      Assert.DoesNotContain(destroyed, Components);
    }

    [Fact]
    public void SpikesEndTheGame()
    {
      Components.AddRange([new Player(), new Spear(200, 250, 100, 50)]);

      Tick();
      Assert.True(Stats.PlayerHealth <= 0);
      Assert.Equal(GameScreen.GameOver, GameState.CurrentGameScreen);
    }

    [Fact]
    public void PassingTheCanvasRightEdgePassesTheMission()
    {
      Player player = new();
      player.Sprite.Position = new(8290, 100);
      Components.Add(player);

      // 8290 + 7 = 8297 is still under the canvas width of 8300; the second press reaches 8304 and
      // passes it.
      Press("Right");
      Assert.Equal(GameScreen.Game, GameState.CurrentGameScreen);
      Press("Right");
      Assert.Equal(GameScreen.MissionPassed, GameState.CurrentGameScreen);
    }

    /// <summary>
    /// xdotool prints the visible windows titled exactly Shadow Odyssey, so any output means the
    /// window is up.
    /// </summary>
    static bool WindowShows() => Run("xdotool", "search --onlyvisible --name \"^Shadow Odyssey$\"").Length > 0;

    static void WaitFor(bool shown)
    {
      // The check is polled every 200 ms for up to 30 seconds, then the test waits one more
      // second.
      for (DateTime end = DateTime.Now.AddSeconds(30); WindowShows() != shown; Thread.Sleep(200))
        Assert.True(DateTime.Now < end);
      Thread.Sleep(1000);
    }

    [Fact]
    public void RRestartsAFreshProcessAndEscapeQuits()
    {
      using Process game = Process.Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShadowOdyssey.exe"));
      WaitFor(shown: true);

      Hold("R");
      // Holding R must end the started process within 10 seconds. A window must then show again,
      // even though this test started no second process.
      Assert.True(game.WaitForExit(10000));
      Release("R");
      WaitFor(shown: true);

      Hold("Escape");
      WaitFor(shown: false);
    }

    [Fact]
    public void TheMapTakesATranslucentTint()
    {
      Map map = new();
      // The map is updated up to 20000 times until its alpha leaves 255, and 100 is expected.
      for (int i = 0; i < 20000 && map.Sprite.Color.A == 255; i++) map.Update();
      Assert.Equal(100, map.Sprite.Color.A);
    }
  }
}
