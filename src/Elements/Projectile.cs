/*
 * The base class for moving projectiles. It flies in its facing at Velocity per update and counts
 * the distance in RangeCounter until that matches Range. Any Boundary among the colliding
 * components makes HandleCollision return true.
 */
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;

namespace ShadowOdyssey.Elements
{
  class Projectile : Entity
  {
    public int Range;
    protected int RangeCounter;
    public int Damage;

    protected int Velocity;

    public Projectile(int x, int y, Direction direction, int range) : base(x, y)
    {
      Face = direction;
      Range = range;
      Velocity = 20;
      Damage = 0;
      if (direction == Direction.LEFT) FlipHorizontally();
    }

    public override bool HandleCollision(List<BaseComponent> components)
    {
      base.HandleCollision(components);
      foreach (BaseComponent component in components)
      {
        if (component is Boundary)
          return true;
      }
      return false;
    }

    public override void Update()
    {
      // At velocity 20 with range 500, the 26th update destroys it. A counter that has run past a
      // Range that isn't a multiple of Velocity leaves it standing still instead.
      if (RangeCounter == Range)
      {
        Destroy = true;
      }
      else
      if (RangeCounter >= Range) return;

      Move(Face, Velocity);

      RangeCounter += Velocity;
    }
  }
}
