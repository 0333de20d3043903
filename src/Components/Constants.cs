/*
 * Holds one shared static setting, a gravity value of 10.
 */
namespace ShadowOdyssey.Components
{
    internal class Constants
    {
        public Constants()
        {
        }

        public static float Gravity = 10f;
    }
}
