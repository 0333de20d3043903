/*
 * Shared game assets, held in static fields that are loaded through Utils when the class is first
 * used. The assets are animation frame arrays, single textures, the Poppins font and sound
 * effects. Because loading runs in static initializers, a failure surfaces on first access to any
 * Resource member rather than at a clear call site. The file also declares the Weapon enum, which
 * lists the two projectile kinds.
 */
using crystalnet;
using SFML.Audio;
using SFML.Graphics;

namespace ShadowOdyssey.Components
{
    public enum Weapon
    {
        Fireball,
        Flameball
    }

    internal class Resource
    {
        public Resource()
        {
        }

        /// <summary>
        /// Frame arrays are loaded by folder name and fed to AnimateActor, as Slime and Star do.
        /// </summary>
        public static Texture[] FireballTextures = Utils.GetTextures("Projectiles\\Fireball");
        public static Texture[] FlameballTextures = Utils.GetTextures("Projectiles\\Flameball");

        public static Texture[] CyroTextures = Utils.GetTextures("Cyro");
        public static Texture[] IceKnifeTextures = Utils.GetTextures("Projectiles\\IceKnife");

        public static Texture[] StarTextures = Utils.GetTextures("Star");
        public static Texture[] BatTextures = Utils.GetTextures("Bat");

        /// <summary>
        /// The five slime sets match the five states Slime builds: idle, move, attack, die and
        /// hurt.
        /// </summary>
        public static Texture[] SlimeTextures_Idle = Utils.GetTextures("Slime\\Idle");
        public static Texture[] SlimeTextures_Move = Utils.GetTextures("Slime\\Move");
        public static Texture[] SlimeTextures_Attack = Utils.GetTextures("Slime\\Attack");
        public static Texture[] SlimeTextures_Die = Utils.GetTextures("Slime\\Die");
        public static Texture[] SlimeTextures_Hurt = Utils.GetTextures("Slime\\Hurt");
        
        /// <summary>
        /// Single images are loaded by file name with an extension, unlike the folder-based frame
        /// sets above.
        /// </summary>
        public static Texture MapTexture = Utils.GetTexture("Static\\map.jpg");
        public static Texture GameOverTexture = Utils.GetTexture("Static\\game-over.png");
        public static Texture MissionPassedTexture = Utils.GetTexture("Static\\mission-pass.png");

        /// <summary>
        /// The font is built straight from a resolved path rather than through a Utils loader;
        /// Layout uses it for all of its text.
        /// </summary>
        public static Font Poppins = new Font(Utils.GetResourcePath("Fonts\\Poppins\\Poppins-Regular.ttf"));

        /// <summary>
        /// Each effect is one shared Sound instance, so every caller that plays it uses the same
        /// playback object.
        /// </summary>
        public static Sound MissionPassedSound = Utils.GetSound("Tracks\\mission-passed.ogg");
        public static Sound FireballSound = Utils.GetSound("SFX\\fireball.ogg");
        public static Sound GameOverSound = Utils.GetSound("SFX\\game-over.ogg");

        public static Sound Cyro1Sound = Utils.GetSound("SFX\\cyro-1.ogg");
        public static Sound Cyro2Sound = Utils.GetSound("SFX\\cyro-2.ogg");

        public static Sound BatSound = Utils.GetSound("SFX\\bat.ogg");
        public static Sound HitSound = Utils.GetSound("SFX\\hit.ogg");
        
        public static Sound StarSound = Utils.GetSound("SFX\\star.ogg");
    }
}
