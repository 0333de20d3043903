/*
 * Shared static tint colors: Damaged is a light red (255, 100, 100) and Default is plain white.
 */
using SFML.Graphics;

namespace ShadowOdyssey.Components
{
    internal class Colors
    {
        public Colors()
        {
        }

        public static Color Damaged = new(255, 100, 100); 
        public static Color Default = Color.White;
    }
}
