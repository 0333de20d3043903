// Stand-in for SFML.Net's SFML.System: the members the game calls, laid out as CSFML's sfVector2f.
using System.Runtime.InteropServices;

namespace SFML.System
{
  [StructLayout(LayoutKind.Sequential)]
  public struct Vector2f
  {
    public float X;
    public float Y;

    public Vector2f(float x, float y)
    {
      X = x;
      Y = y;
    }
  }
}
