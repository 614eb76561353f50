/*
 * Shows a full-screen title image that fades in, then fades out, and then reports "initialize" as
 * the next state. enter loads the texture and resets the timer and fade, update advances both, and
 * draw tints the image by the fade value. getTransition returns the next state name only after the
 * fade-out phase ends.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateSplashScreen : State
    {
        private Texture2D m_splashTexture;
        private Game1 m_game;
        private bool m_done;
        private bool m_doneIn;
        private float m_timer;
        private float m_fade;

        public StateSplashScreen(Game1 game)
        {
            m_game = game;
        }
        public override void draw()
        {
            m_game.guiSpriteBatch.Begin();
            m_game.guiSpriteBatch.Draw(m_splashTexture, new Rectangle(0, 0, 1280, 720), new Color(m_fade, m_fade, m_fade, 1.0f));
            m_game.guiSpriteBatch.End();
        }
        public override void update(GameTime time)
        {
            // Example: the timer starts at 2.0; after two seconds the fade-in phase ends and the
            // timer is reset to 2.0, and two seconds after that m_done is set.
            m_timer -= (float)time.ElapsedGameTime.TotalSeconds;
            if (m_timer<0.0f)
            {
                if (!m_doneIn)
                {
                    m_doneIn = true;
                    m_timer = 2.0f;
                }
                else
                {
                    m_done = true;
                }
            }

            if (!m_doneIn)
            {
                m_fade += (float)time.ElapsedGameTime.TotalSeconds;
            }
            else
            {
                m_fade -= (float)time.ElapsedGameTime.TotalSeconds;
            }

            // The fade changes by one per second, so it reaches full brightness or black after one
            // second of each two-second phase.
            m_fade = MathHelper.Clamp(m_fade, 0.0f, 1.0f);
            
        }
        public override void enter()
        {
            m_doneIn = false;
            m_done = false;
            m_splashTexture = m_game.Content.Load<Texture2D>("image\\title");
            m_timer = 2.0f;
            m_fade = 0.0f;
        }
        public override void exit()
        {
            m_splashTexture = null;
        }
        public override string getName()
        {
            return "splash_screen";
        }
        public override string getTransition()
        {
            if (m_done)
            {
                return "initialize";
            }
            return null;
        }
    }
}
