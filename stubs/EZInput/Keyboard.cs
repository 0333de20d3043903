// Stand-in for EZInput: Keyboard.IsKeyPressed and the keys the game reads, handed on to CSFML 2.5's
// sfKeyboard_isKeyPressed, which reads the whole keyboard whichever window has the focus.
using System.Runtime.InteropServices;

namespace EZInput
{
  /// <summary>
  /// Values are SFML's key codes.
  /// </summary>
  public enum Key
  {
    A = 0,
    D = 3,
    R = 17,
    S = 18,
    Escape = 36,
    Enter = 58,
    Left = 71,
    Right = 72
  }

  public static class Keyboard
  {
    public static bool IsKeyPressed(Key key)
    {
      return sfKeyboard_isKeyPressed(key);
    }

    [DllImport("libcsfml-window.so.2.5")] static extern bool sfKeyboard_isKeyPressed(Key key);
  }
}
