// Stand-in for SFML.Net's SFML.Graphics: the members the game calls, each handed on to CSFML 2.5
// (libcsfml-graphics). A file that can't be loaded makes CSFML print why and the constructor throw.
using System.Runtime.InteropServices;
using SFML.System;

namespace SFML.Graphics
{
  /// <summary>
  /// Color.Black is internal here, while SFML.Net makes it public along with more named colors.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct Color
  {
    public byte R;
    public byte G;
    public byte B;
    public byte A;

    public Color(byte red, byte green, byte blue) : this(red, green, blue, 255) { }

    public Color(byte red, byte green, byte blue, byte alpha)
    {
      R = red;
      G = green;
      B = blue;
      A = alpha;
    }

    public static readonly Color White = new(255, 255, 255);
    internal static readonly Color Black = new(0, 0, 0);
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct IntRect
  {
    public int Left;
    public int Top;
    public int Width;
    public int Height;

    public IntRect(int left, int top, int width, int height)
    {
      Left = left;
      Top = top;
      Width = width;
      Height = height;
    }
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct FloatRect
  {
    public float Left;
    public float Top;
    public float Width;
    public float Height;

    public FloatRect(float left, float top, float width, float height)
    {
      Left = left;
      Top = top;
      Width = width;
      Height = height;
    }

    /// <summary>
    /// True when the two areas overlap; touching edges don't.
    /// </summary>
    public bool Intersects(FloatRect rect)
    {
      return Math.Max(Left, rect.Left) < Math.Min(Left + Width, rect.Left + rect.Width)
        && Math.Max(Top, rect.Top) < Math.Min(Top + Height, rect.Top + rect.Height);
    }
  }

  internal static class CSFML
  {
    public const string Graphics = "libcsfml-graphics.so.2.5";

    public static IntPtr Loaded(IntPtr pointer, string what, string filename)
    {
      // SFML.Net throws its LoadingFailedException, which is not an IOException, when a texture or
      // font fails to load, so a catch written for one misses the other.
      if (pointer == IntPtr.Zero) throw new IOException($"Failed to load {what} from {filename}");
      return pointer;
    }
  }

  public class Texture
  {
    internal readonly IntPtr CPointer;

    public Texture(string filename)
    {
      CPointer = CSFML.Loaded(sfTexture_createFromFile(filename, IntPtr.Zero), "texture", filename);
    }

    internal Texture(IntPtr pointer)
    {
      CPointer = pointer;
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfTexture_createFromFile(string filename, IntPtr area);
  }

  public class Sprite
  {
    /// <summary>
    /// The native sprite is never freed here, unlike SFML.Net, whose Sprite can be disposed or
    /// finalized.
    /// </summary>
    internal readonly IntPtr CPointer = sfSprite_create();

    /// <summary>
    /// This property is write-only here, while SFML.Net also reads the texture back. Setting null
    /// throws here, where SFML.Net clears the sprite's texture.
    /// </summary>
    public Texture Texture
    {
      set => sfSprite_setTexture(CPointer, value.CPointer, false);
    }

    public Vector2f Position
    {
      get => sfSprite_getPosition(CPointer);
      set => sfSprite_setPosition(CPointer, value);
    }

    /// <summary>
    /// Scale and Rotation can be set but not read here, unlike SFML.Net.
    /// </summary>
    public Vector2f Scale
    {
      set => sfSprite_setScale(CPointer, value);
    }

    public float Rotation
    {
      set => sfSprite_setRotation(CPointer, value);
    }

    public Color Color
    {
      get => sfSprite_getColor(CPointer);
      set => sfSprite_setColor(CPointer, value);
    }

    public IntRect TextureRect
    {
      get => sfSprite_getTextureRect(CPointer);
      set => sfSprite_setTextureRect(CPointer, value);
    }

    public FloatRect GetGlobalBounds()
    {
      return sfSprite_getGlobalBounds(CPointer);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfSprite_create();
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setTexture(IntPtr sprite, IntPtr texture, bool resetRect);
    [DllImport(CSFML.Graphics)] static extern Vector2f sfSprite_getPosition(IntPtr sprite);
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setPosition(IntPtr sprite, Vector2f position);
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setScale(IntPtr sprite, Vector2f scale);
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setRotation(IntPtr sprite, float angle);
    [DllImport(CSFML.Graphics)] static extern Color sfSprite_getColor(IntPtr sprite);
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setColor(IntPtr sprite, Color color);
    [DllImport(CSFML.Graphics)] static extern IntRect sfSprite_getTextureRect(IntPtr sprite);
    [DllImport(CSFML.Graphics)] static extern void sfSprite_setTextureRect(IntPtr sprite, IntRect rectangle);
    [DllImport(CSFML.Graphics)] static extern FloatRect sfSprite_getGlobalBounds(IntPtr sprite);
  }

  public class Font
  {
    internal readonly IntPtr CPointer;

    public Font(string filename)
    {
      CPointer = CSFML.Loaded(sfFont_createFromFile(filename), "font", filename);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfFont_createFromFile(string filename);
  }

  /// <summary>
  /// The status bar makes new texts every tick, so the native text goes with the object.
  /// </summary>
  public class Text
  {
    internal readonly IntPtr CPointer = sfText_create();
    public Text(string str, Font font)
    {
      sfText_setString(CPointer, str);
      sfText_setFont(CPointer, font.CPointer);
    }

    /// <summary>
    /// This object is freed only by the finalizer; SFML.Net's Text can also be disposed at once.
    /// </summary>
    ~Text()
    {
      sfText_destroy(CPointer);
    }

    public uint CharacterSize
    {
      set => sfText_setCharacterSize(CPointer, value);
    }

    public Color FillColor
    {
      set => sfText_setFillColor(CPointer, value);
    }

    public Vector2f Position
    {
      set => sfText_setPosition(CPointer, value);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfText_create();
    [DllImport(CSFML.Graphics)] static extern void sfText_destroy(IntPtr text);
    [DllImport(CSFML.Graphics)] static extern void sfText_setString(IntPtr text, string str);
    [DllImport(CSFML.Graphics)] static extern void sfText_setFont(IntPtr text, IntPtr font);
    [DllImport(CSFML.Graphics)] static extern void sfText_setCharacterSize(IntPtr text, uint size);
    [DllImport(CSFML.Graphics)] static extern void sfText_setFillColor(IntPtr text, Color color);
    [DllImport(CSFML.Graphics)] static extern void sfText_setPosition(IntPtr text, Vector2f position);
  }

  /// <summary>
  /// Made anew every tick by the status bar, so the native shape goes with the object.
  /// </summary>
  public class RectangleShape
  {
    internal readonly IntPtr CPointer = sfRectangleShape_create();

    public RectangleShape(Vector2f size)
    {
      sfRectangleShape_setSize(CPointer, size);
    }

    ~RectangleShape()
    {
      sfRectangleShape_destroy(CPointer);
    }

    public Vector2f Position
    {
      set => sfRectangleShape_setPosition(CPointer, value);
    }

    public Color FillColor
    {
      set => sfRectangleShape_setFillColor(CPointer, value);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfRectangleShape_create();
    [DllImport(CSFML.Graphics)] static extern void sfRectangleShape_destroy(IntPtr shape);
    [DllImport(CSFML.Graphics)] static extern void sfRectangleShape_setSize(IntPtr shape, Vector2f size);
    [DllImport(CSFML.Graphics)] static extern void sfRectangleShape_setPosition(IntPtr shape, Vector2f position);
    [DllImport(CSFML.Graphics)] static extern void sfRectangleShape_setFillColor(IntPtr shape, Color color);
  }

  public class RenderTexture
  {
    internal readonly IntPtr CPointer;

    public RenderTexture(uint width, uint height)
    {
      CPointer = sfRenderTexture_create(width, height, false);
      Texture = new Texture(sfRenderTexture_getTexture(CPointer));
    }

    /// <summary>
    /// The target's own texture: what is drawn into it shows through this object.
    /// </summary>
    public Texture Texture { get; }

    public void Clear()
    {
      sfRenderTexture_clear(CPointer, Color.Black);
    }

    public void Draw(Text text)
    {
      sfRenderTexture_drawText(CPointer, text.CPointer, IntPtr.Zero);
    }

    public void Draw(RectangleShape shape)
    {
      sfRenderTexture_drawRectangleShape(CPointer, shape.CPointer, IntPtr.Zero);
    }

    public void Display()
    {
      sfRenderTexture_display(CPointer);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfRenderTexture_create(uint width, uint height, bool depthBuffer);
    [DllImport(CSFML.Graphics)] static extern IntPtr sfRenderTexture_getTexture(IntPtr renderTexture);
    [DllImport(CSFML.Graphics)] static extern void sfRenderTexture_clear(IntPtr renderTexture, Color color);
    [DllImport(CSFML.Graphics)] static extern void sfRenderTexture_drawText(IntPtr renderTexture, IntPtr text, IntPtr states);
    [DllImport(CSFML.Graphics)] static extern void sfRenderTexture_drawRectangleShape(IntPtr renderTexture, IntPtr shape, IntPtr states);
    [DllImport(CSFML.Graphics)] static extern void sfRenderTexture_display(IntPtr renderTexture);
  }

  /// <summary>
  /// Draws into an existing native window, such as a form's handle.
  /// </summary>
  public class RenderWindow
  {
    internal readonly IntPtr CPointer;

    public RenderWindow(IntPtr handle)
    {
      CPointer = sfRenderWindow_createFromHandle(handle, IntPtr.Zero);
    }

    public void Clear()
    {
      sfRenderWindow_clear(CPointer, Color.Black);
    }

    public void Draw(Sprite sprite)
    {
      sfRenderWindow_drawSprite(CPointer, sprite.CPointer, IntPtr.Zero);
    }

    public void Display()
    {
      sfRenderWindow_display(CPointer);
    }

    public void SetFramerateLimit(uint limit)
    {
      sfRenderWindow_setFramerateLimit(CPointer, limit);
    }

    public void SetVerticalSyncEnabled(bool enabled)
    {
      sfRenderWindow_setVerticalSyncEnabled(CPointer, enabled);
    }

    [DllImport(CSFML.Graphics)] static extern IntPtr sfRenderWindow_createFromHandle(IntPtr handle, IntPtr settings);
    [DllImport(CSFML.Graphics)] static extern void sfRenderWindow_clear(IntPtr renderWindow, Color color);
    [DllImport(CSFML.Graphics)] static extern void sfRenderWindow_drawSprite(IntPtr renderWindow, IntPtr sprite, IntPtr states);
    [DllImport(CSFML.Graphics)] static extern void sfRenderWindow_display(IntPtr renderWindow);
    [DllImport(CSFML.Graphics)] static extern void sfRenderWindow_setFramerateLimit(IntPtr renderWindow, uint limit);
    [DllImport(CSFML.Graphics)] static extern void sfRenderWindow_setVerticalSyncEnabled(IntPtr renderWindow, bool enabled);
  }
}
