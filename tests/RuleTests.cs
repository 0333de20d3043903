/*
 * Checks gameplay rules on a fresh phase: moves into boundaries, the gauge's limits, hazard damage
 * and how many shots remove a Cyro. Each test puts components into the shared list, advances the
 * loop with Tick and then checks Stats or the list.
 */
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using ShadowOdyssey.Elements;
using ShadowOdyssey.State;

namespace ShadowOdyssey.Tests
{
  /// <summary>
  /// The rules the jobs rest on.
  /// </summary>
  public class RuleTests : Loop
  {
    [Fact]
    public void AMoveIntoABoundaryIsUndoneAndAnswersFalseWhileTouchingEdgesDontCollide()
    {
      Player player = new();
      Components.AddRange([player, new Boundary(0, 254, 500, 50), new Boundary(275, 0, 50, 254)]);

      // A 14-step move overlaps the lower boundary, so it is undone and Y stays at 180; 10 steps
      // then land exactly on the edge, which still succeeds.
      Assert.False(player.Move(Direction.DOWN, 14));
      Assert.Equal(180, player.GetY());
      Assert.True(player.Move(Direction.DOWN, 10));
      Assert.True(player.Move(Direction.RIGHT, 7));
      // X starts at 220, so 220 + 7 = 227 only touches the wall, while one more step collides.
      Assert.False(player.Move(Direction.RIGHT, 1));
      Assert.Equal((227, 190), (player.GetX(), player.GetY()));
    }

    [Fact]
    public void TheGaugeRefusesAShotThatWouldEmptyItAndNeverPassesItsMaximum()
    {
      Player player = new();
      Stats.PlayerGauge = 5;
      // Spending 5 from a gauge of 5 would empty it, so the call is refused and the gauge is
      // unchanged.
      Assert.False(player.DecreaseGauge(5));
      Assert.Equal(5, Stats.PlayerGauge);

      Stats.PlayerGauge = 98;
      Components.Add(player);
      // Starting at 98, 100 ticks of regeneration would overshoot, but the gauge stops at 100.
      Tick(100);
      Assert.Equal(100, Stats.PlayerGauge);
    }

    [Fact]
    public void EachHazardDealsItsDamage()
    {
      (BaseComponent hazard, int damage)[] hazards = [
        (new Bat(220, 190, 100, Direction.RIGHT), 8),
        (new Cyro([(220, 190)], 1000), 5),
        (new IceKnife(230, 250, Direction.LEFT, 300), 5)];
      foreach ((BaseComponent hazard, int damage) in hazards)
      {
        // Health is reset and the list cleared on each pass, so each hazard's damage is measured
        // alone.
        Stats.PlayerHealth = 100;
        Components.Clear();
        Components.AddRange([new Player(), hazard]);
        Tick();
        Assert.Equal(100 - damage, Stats.PlayerHealth);
      }
    }

    [Fact]
    public void ACyroLoses5AFireballAnd10AFlameballFrom20()
    {
      Cyro cyro = new([(1000, 1000)], 1000);
      Components.Add(cyro);
      Projectile[] shots = [
        new Fireball(1000, 1000, Direction.RIGHT, 500),
        new Flameball(1000, 1000, Direction.RIGHT, 1000),
        new Fireball(1000, 1000, Direction.RIGHT, 500)];

      // The Cyro survives the first two shots and is gone after the third, while each shot is
      // removed on hitting it.
      foreach (Projectile shot in shots)
      {
        Assert.Contains(cyro, Components);
        Components.Add(shot);
        Tick();
        Assert.DoesNotContain(shot, Components);
      }
      Assert.DoesNotContain(cyro, Components);
    }
  }
}
