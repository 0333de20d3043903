/*
 * A player projectile with damage 10 that flies like Fireball but weaves vertically along its
 * path.
 */
using crystalnet;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  class Flameball : Projectile
  {
    public Flameball(int x, int y, crystalnet.Direction direction, int range) : base(x, y, direction, range)
    {
      Damage = 10;
      Velocity = 20;

      Actor = new crystalnet.Core.AnimateActor(Resource.FlameballTextures, 2);

      SetTexture();

      if (direction == Direction.LEFT)
        FlipHorizontally();
    }

    private int GetMotion()
    {
      int amplitude = 10;
      // The wave is driven by distance travelled rather than by frame count. The sign of the
      // result picks up or down.
      return Motion.Wave(2, amplitude, RangeCounter);
    }

    public override void Update()
    {
      // Its own range check replaces Projectile.Update's. Range 1000 at velocity 20 gives 50 moves
      // before it is destroyed.
      if (RangeCounter == Range)
      {
        Destroy = true;
        return;
      }
      else
      if (RangeCounter >= Range) return;

      Move(Face, Velocity);
      int motion = GetMotion();
      Move(motion > 0 ? Direction.UP : Direction.DOWN, Math.Abs(motion));

      RangeCounter += Velocity;
    }
  }
}
