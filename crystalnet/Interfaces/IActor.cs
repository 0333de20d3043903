using SFML.Graphics;

namespace crystalnet.Interfaces
{
  /// <summary>
  /// What an entity shows: the texture for now, advanced one step per update.
  /// </summary>
  public interface IActor
  {
    Texture GetTexture();
    void Animate();
  }
}
