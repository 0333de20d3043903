/*
 * The cyro's projectile: damage 5, speed 20, rotated to match vertical directions.
 * Player.HandleCollision reads the Damage value.
 */
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  class IceKnife : Projectile
  {
    public IceKnife(int x, int y, crystalnet.Direction direction, int range) : base(x, y, direction, range)
    {
      Velocity = 20;

      Damage = 5;

      Actor = new crystalnet.Core.AnimateActor(Resource.IceKnifeTextures, 1);

      SetTexture();

      if (direction == crystalnet.Direction.LEFT) FlipHorizontally();

      if (direction == crystalnet.Direction.UP)
      {
        // A single horizontal texture is rotated 90° for up and -90° for down.
        Sprite.Rotation = 90;
      }
      if (direction == crystalnet.Direction.DOWN)
      {
        Sprite.Rotation = -90;
      }
    }
  }
}
