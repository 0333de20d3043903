using SFML.Graphics;

namespace crystalnet.Abstract
{
  /// <summary>
  /// Anything the components handler updates, renders and checks for collisions.
  /// </summary>
  public abstract class BaseComponent
  {
    /// <summary>
    /// Marked components leave the list after the current pass.
    /// </summary>
    public bool Destroy;

    /// <summary>
    /// Higher Z draws on top.
    /// </summary>
    public int Z;

    /// <summary>
    /// The area taken in world coordinates.
    /// </summary>
    protected FloatRect Area;

    public virtual FloatRect GetArea()
    {
      return Area;
    }

    /// <summary>
    /// Called with the components a move overlaps; true blocks the move.
    /// </summary>
    public virtual bool HandleCollision(List<BaseComponent> components)
    {
      return false;
    }

    public virtual void Update() { }

    public virtual void Render(RenderWindow renderWindow) { }
  }
}
