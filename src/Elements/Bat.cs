/*
 * A flying enemy that bobs up and down on a 360-frame cycle while patrolling sideways between its
 * start x and start x plus its range. At each end it reverses and mirrors its sprite. Contact
 * costs the player 8 health unless the player is still invincible from a hit. Any fireball or
 * flameball kills the bat and plays its sound, and the projectile is not destroyed here.
 */
using SFML.Graphics;
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  class Bat : Entity
  {
    // Configs.
    protected int Velocity;
    protected int Range;
    protected int OgX;
    protected int OgY;

    // Stage of movement.
    protected int Counter;

    // Constructor.
    public Bat(int x, int y, int range, Direction direction) : base(x, y)
    {
      Velocity = 10;
      Z = 1;
      Range = range;
      OgX = x;
      OgY = y;
      Actor = new AnimateActor(Resource.BatTextures, 2);
      Face = direction;
      SetTexture();
    }

    public override bool HandleCollision(List<BaseComponent> components)
    {
      foreach (BaseComponent component in components)
      {
        if (component is Player)
        {
          ((Player)component).TakeDamageIfNotHit(8);
        }
        else
        if (component is Fireball || component is Flameball)
        {
          Destroy = true;

          Resource.BatSound.Play();
        }
      }
      return false;
    }

    public override void Update()
    {
      base.Update();

      Counter++;
      // Counter cycles through 0..359 and drives Motion.Wave. The sign of the result picks up or
      // down, and its magnitude sets the step size.
      if (Counter >= 360) Counter = 0;

      int motion = Motion.Wave(2, 5, Counter);

      Move(motion > 0 ? Direction.UP : Direction.DOWN, Math.Abs(motion));

      if (Face == Direction.LEFT)
      {
        Move(Direction.LEFT, Velocity);
        // The left turn happens once x has moved below OgX, and the right turn once it passes OgX
        // + Range. With Velocity 10 the bat can overshoot either end by up to 10.
        if (GetX() < OgX)
        {
          Face = Direction.RIGHT;
          FlipHorizontally();
        }
      }
      else
      if (Face == Direction.RIGHT)
      {
        Move(Direction.RIGHT, Velocity);
        if (GetX() > OgX + Range)
        {
          Face = Direction.LEFT;
          FlipHorizontally();
        }
      }
    }
  }
}
