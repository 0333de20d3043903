using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  /// <summary>
  /// A teleporting enemy that alternates between visible and hidden every Speed frames, jittering
  /// by one unit in a random direction each frame. On every toggle it snaps to a point from Points
  /// and fires four ice knives (up, down, right, left). It plays a sound only when the camera can
  /// see it. Fireballs cost it 5 health and flameballs 10, and each projectile that hits it is
  /// destroyed.
  /// </summary>
  class Cyro : Entity
  {
    // Health
    protected int Health = 20;
    protected int HideCounter;

    // Shooting
    protected int AttackRange = 300;

    // Animation
    protected (int, int)[] Points;
    protected int PointIndex;
    protected int Speed;
    protected bool hidden = false;

    // Constructor.
    public Cyro((int, int)[] points, int speed) : base(points[0].Item1, points[0].Item2)
    {
      Points = points;
      Speed = speed;
      Z = 1;
      Actor = new AnimateActor(Resource.CyroTextures, 2);
      SetTexture();
    }

    public override bool HandleCollision(List<BaseComponent> components)
    {
      foreach (BaseComponent component in components)
      {
        if (component is Player)
        {
          ((Player)component).TakeDamageIfNotHit(5);
        }
        else
        if (component is Fireball || component is Flameball)
        {
          component.Destroy = true;

          // Starting from 20, four fireballs or two flameballs destroy it.
          Health -= component is Fireball ? 5 : 10;

          if (Health <= 0) Destroy = true;
        }
      }
      return false;
    }

    public override void Render(RenderWindow renderWindow)
    {
      if (!hidden)
        base.Render(renderWindow);
    }

    public override void Update()
    {
      base.Update();

      HideCounter++;

      Move((Direction)new Random().Next(0, 4), 1);

      if (HideCounter >= Speed)
      {
        HideCounter = 0;

        // The index advances only when it reappears. With two points and speed 50: at frame 50 it
        // stays at point 0 and hides, and at frame 100 it moves to point 1 and shows.
        if (hidden) PointIndex = (PointIndex + 1) % Points.Length;

        Sprite.Position = new Vector2f(Points[PointIndex].Item1, Points[PointIndex].Item2);

        GameState.ComponentQueue.Enqueue(new IceKnife(GetX() + GetWidth(), GetY(), Direction.UP, AttackRange));
        GameState.ComponentQueue.Enqueue(new IceKnife(GetX() - GetWidth() / 2, GetY() + GetHeight(), Direction.DOWN, AttackRange));
        GameState.ComponentQueue.Enqueue(new IceKnife(GetX() + GetWidth(), GetY(), Direction.RIGHT, AttackRange));
        GameState.ComponentQueue.Enqueue(new IceKnife(GetX(), GetY(), Direction.LEFT, AttackRange));

        // Cyro1Sound plays as it reappears and Cyro2Sound as it hides.
        Sound sound = hidden ? Resource.Cyro1Sound : Resource.Cyro2Sound;

        sound.Volume = 25;

        if (GameState.GameCamera.IsInViewPort(this))
        {
          sound.Play();
        }
        hidden = !hidden;
      }
    }
  }
}
