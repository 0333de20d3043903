/*
 * A background entity that shows the map texture at the origin and now and then retints it. Each
 * retint is either a random translucent color or white.
 */
using SFML.Graphics;
using crystalnet.Core;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
  // Map builder.
  class Map : Entity
  {
    // Counter.
    private int Counter;

    // Constructor.
    public Map() : base(0, 0)
    {
      Actor = new InanimateActor(Resource.MapTexture);
      SetTexture();
    }

    private byte GetRandomByte()
    {
      return (byte)new Random().Next(0, 255);
    }

    private Color GetRandomColor()
    {
      return new Color(GetRandomByte(), GetRandomByte(), GetRandomByte(), 100);
    }

    public override void Update()
    {
      base.Update();

      Counter++;
      int RandomNumber = new Random().Next(0, 500);
      // The random part of the threshold is drawn fresh each frame, so the wait is at least 200
      // frames. An even draw gives a random color (each channel 0..254, alpha 100), and an odd
      // draw restores white.
      if (Counter >= 200 + RandomNumber)
      {
        Counter = 0;
        Sprite.Color = RandomNumber % 2 == 0 ? GetRandomColor() : Color.White;
      }
    }
  }
}
