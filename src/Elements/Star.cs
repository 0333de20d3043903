/*
 * Places an animated star at the given position using the shared star frames, with its sprite
 * drawn at double size.
 */
using crystalnet.Core;

namespace ShadowOdyssey.Elements
{
    internal class Star : Entity
    {
        public Star(int x, int y) : base(x, y)
        {
            Actor = new AnimateActor(Components.Resource.StarTextures, 4);
            Sprite.Scale = new(2, 2);

            SetTexture();
        }
    }
}
