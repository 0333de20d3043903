/*
 * Draws a heads-up bar. A 1280×60 off-screen texture gets the score, the labels and the health and
 * gauge bars, read from State.Stats, and is shown through a semi-transparent sprite. The
 * constructor draws the bar once before wrapping the texture in an actor, so the sprite has
 * content on its first frame. Each Update redraws the whole bar from the current stats, and Render
 * draws only that sprite.
 */
using crystalnet.Core;
using SFML.Graphics;
using SFML.System;

namespace ShadowOdyssey.Components
{
    internal class Layout : Entity
    {
        protected RenderTexture Bar;
        protected int BarLength = 200;

        public Layout() : base(0, 0)
        {
            this.Z = 10;
            this.Destroy = false;

            Bar = new RenderTexture(1280, 60);

            DrawBar();

            // The actor wraps the render texture's own Texture, so later DrawBar calls change what
            // the sprite shows without rebuilding the actor.
            Actor = new InanimateActor(Bar.Texture);

            // An alpha of 192 out of 255 leaves the bar about 75% opaque, so the scene shows
            // through it.
            Sprite.Color = new Color(255, 255, 255, 192);

            SetTexture();
        }

        private void DrawBar()
        {
            // Clearing first wipes the previous frame's text and bar widths; without it a
            // shrinking bar would leave its old length visible.
            Bar.Clear();

            PrintScore();

            PrintHealth();

            PrintGauge();

            PrintTexts();

            // Display finishes drawing into the texture; without it the sprite may not show the
            // new contents.
            Bar.Display();
        }

        private void PrintScore()
        {
            Text score = new Text("SCORE " + State.Stats.Score, Resource.Poppins);
            score.CharacterSize = 18;
            score.FillColor = Color.White;
            score.Position = new Vector2f(40, 20);
            Bar.Draw(score);
        }

        private void PrintTexts()
        {
            Text health = new Text("HEALTH", Resource.Poppins);
            health.CharacterSize = 18;
            health.FillColor = Color.White;
            health.Position = new Vector2f(220, 20);
            Bar.Draw(health);

            Text gauge = new Text("GAUGE", Resource.Poppins);
            gauge.CharacterSize = 18;
            gauge.FillColor = Color.White;
            gauge.Position = new Vector2f(580, 20);
            Bar.Draw(gauge);

            Text gameName = new Text("SHADOW ODYSSEY", Resource.Poppins);
            gameName.CharacterSize = 18;
            gameName.FillColor = Color.White;
            gameName.Position = new Vector2f(1050, 20);
            Bar.Draw(gameName);
        }

        /// <summary>
        /// Draws a full-length white track and then overlays a colored bar scaled to current/total;
        /// the order matters because the later shape covers the earlier one.
        /// </summary>
        private void PrintStatBar(int x, int y, int current, int total, Color color)
        {
            // For example, current 30 and total 120 give 200 × 0.25 = 50 pixels. A current above
            // total makes the bar wider than the 200-pixel track, and a total of 0 makes the float
            // division infinite or NaN, so the maximums must stay positive.
            int BarWidth = (int)(BarLength * ((float)current / total));

            RectangleShape back = new RectangleShape(new Vector2f(BarLength, 20));
            back.Position = new Vector2f(x, y);
            back.FillColor = Color.White;
            Bar.Draw(back);

            RectangleShape fore = new RectangleShape(new Vector2f(BarWidth, 20));
            fore.Position = new Vector2f(x, y);
            fore.FillColor = color;
            Bar.Draw(fore);
        }

        private void PrintHealth()
        {
            // The health bar starts at x 300, just right of the HEALTH label at 220.
            PrintStatBar(300, 20, State.Stats.PlayerHealth, State.Stats.MaxPlayerHealth, new Color(234, 179, 8));
        }

        private void PrintGauge()
        {
            // The gauge bar starts at x 660, just right of the GAUGE label at 580.
            PrintStatBar(660, 20, State.Stats.PlayerGauge, State.Stats.MaxPlayerGauge, new Color(192, 38, 211));
        }

        public override void Update()
        {
            base.Update();

            DrawBar();
        }

        /// <summary>
        /// Only the sprite is drawn here, so this replaces the base class rendering for this
        /// entity.
        /// </summary>
        public override void Render(RenderWindow renderWindow)
        {
            renderWindow.Draw(Sprite);
        }
    }
}
