using SFML.Graphics;
using SFML.System;
using crystalnet.Abstract;
using crystalnet.Interfaces;

namespace crystalnet.Core
{
  /// <summary>
  /// A component shown by a sprite whose texture comes from its actor.
  /// </summary>
  public class Entity : BaseComponent
  {
    public Sprite Sprite = new();
    public IActor Actor;
    public Direction Face = Direction.RIGHT;

    public Entity(int x, int y)
    {
      Sprite.Position = new Vector2f(x, y);
    }

    public void SetTexture()
    {
      Sprite.Texture = Actor.GetTexture();
    }

    public override FloatRect GetArea()
    {
      return Sprite.GetGlobalBounds();
    }

    public override void Update()
    {
      Actor.Animate();
      SetTexture();
    }

    /// <summary>
    /// Draws the sprite where the camera shows the world.
    /// </summary>
    public override void Render(RenderWindow renderWindow)
    {
      Vector2f position = Sprite.Position;
      Sprite.Position = new Vector2f(position.X - GameState.GameCamera.X, position.Y - GameState.GameCamera.Y);
      renderWindow.Draw(Sprite);
      Sprite.Position = position;
    }

    /// <summary>
    /// Mirrors the sprite in place by reversing its texture area, which later frames keep.
    /// </summary>
    public void FlipHorizontally()
    {
      IntRect rect = Sprite.TextureRect;
      Sprite.TextureRect = new IntRect(rect.Left + rect.Width, rect.Top, -rect.Width, rect.Height);
    }

    public int GetX()
    {
      return (int)Sprite.Position.X;
    }

    public int GetY()
    {
      return (int)Sprite.Position.Y;
    }

    public int GetWidth()
    {
      return (int)Sprite.GetGlobalBounds().Width;
    }

    public int GetHeight()
    {
      return (int)Sprite.GetGlobalBounds().Height;
    }

    /// <summary>
    /// Moves and hands what the new area overlaps to HandleCollision; when that answers true the
    /// move is undone and false returned. A sideways move turns the entity that way.
    /// </summary>
    public bool Move(Direction direction, int amount)
    {
      if (direction == Direction.LEFT || direction == Direction.RIGHT)
      {
        if (Face != direction) FlipHorizontally();
        Face = direction;
      }

      Vector2f position = Sprite.Position;
      Sprite.Position = direction switch
      {
        Direction.LEFT => new Vector2f(position.X - amount, position.Y),
        Direction.RIGHT => new Vector2f(position.X + amount, position.Y),
        Direction.UP => new Vector2f(position.X, position.Y - amount),
        _ => new Vector2f(position.X, position.Y + amount)
      };

      FloatRect area = GetArea();
      List<BaseComponent> collisions = GameState.GetCurrentGameScreenComponentsHandler().ComponentsList
        .Where(component => component != this && !component.Destroy && component.GetArea().Intersects(area))
        .ToList();

      if (collisions.Count > 0 && HandleCollision(collisions))
      {
        Sprite.Position = position;
        return false;
      }
      return true;
    }
  }
}
