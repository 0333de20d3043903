using SFML.Graphics;

namespace crystalnet.Core
{
  /// <summary>
  /// The view's place on the canvas; X and Y are its top-left corner.
  /// </summary>
  public class Camera
  {
    public int CanvasWidth;
    public int CanvasHeight;
    public int ViewWidth;
    public int ViewHeight;
    public int X;
    public int Y;

    public Camera(int canvasWidth, int canvasHeight, int viewWidth, int viewHeight)
    {
      CanvasWidth = canvasWidth;
      CanvasHeight = canvasHeight;
      ViewWidth = viewWidth;
      ViewHeight = viewHeight;
    }

    /// <summary>
    /// Centres the view on the entity, kept inside the canvas.
    /// </summary>
    public void Follow(Entity entity)
    {
      X = Math.Max(0, Math.Min(CanvasWidth - ViewWidth, entity.GetX() + entity.GetWidth() / 2 - ViewWidth / 2));
      Y = Math.Max(0, Math.Min(CanvasHeight - ViewHeight, entity.GetY() + entity.GetHeight() / 2 - ViewHeight / 2));
    }

    public bool IsInViewPort(Entity entity)
    {
      return entity.GetArea().Intersects(new FloatRect(X, Y, ViewWidth, ViewHeight));
    }
  }
}
