/*
 * A straight-flying projectile with speed 20 and damage 5, which the player fires for 5 gauge.
 */
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  class Fireball : Projectile
  {
    public Fireball(int x, int y, crystalnet.Direction direction, int range) : base(x, y, direction, range)
    {
      Velocity = 20;
      Damage = 5;

      Actor = new crystalnet.Core.AnimateActor(Resource.FireballTextures, 2);

      SetTexture();

      if (direction == crystalnet.Direction.LEFT)
        FlipHorizontally();
    }
  }
}
