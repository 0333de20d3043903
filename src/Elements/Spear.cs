using crystalnet.Abstract;

namespace ShadowOdyssey.Elements
{
  /// <summary>
  /// Spikes: a hazard area that hurts the player and draws nothing, the spikes being map art.
  /// </summary>
  class Spear : BaseComponent
  {
    public Spear(int x, int y, int width, int height)
    {
      Area = new(x, y, width, height);
    }
  }
}
