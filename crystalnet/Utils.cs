using SFML.Audio;
using SFML.Graphics;

namespace crystalnet
{
  public static class Utils
  {
    /// <summary>
    /// Paths are given with Windows separators and opened natively, so they are turned into the
    /// platform's.
    /// </summary>
    public static string GetResourcePath(string path)
    {
      return Path.Combine(GameState.BaseDirectory, "Resources", path.Replace('\\', Path.DirectorySeparatorChar));
    }

    public static Texture GetTexture(string path)
    {
      return new Texture(GetResourcePath(path));
    }

    /// <summary>
    /// Every image of the folder, ordered by name, as the frames of an animation.
    /// </summary>
    public static Texture[] GetTextures(string folder)
    {
      return Directory.GetFiles(GetResourcePath(folder)).OrderBy(file => file, StringComparer.Ordinal).Select(file => new Texture(file)).ToArray();
    }

    public static string GetAudioPath(string path)
    {
      return GetResourcePath(path);
    }

    public static Sound GetSound(string path)
    {
      return new Sound(new SoundBuffer(GetAudioPath(path)));
    }
  }
}
