using SFML.Graphics;
using crystalnet.Abstract;

namespace crystalnet.Core
{
  /// <summary>
  /// A wall: an area that blocks and draws nothing.
  /// </summary>
  public class Boundary : BaseComponent
  {
    public Boundary(int x, int y, int width, int height)
    {
      Area = new FloatRect(x, y, width, height);
    }
  }
}
