/*
 * Draws a full-screen black overlay whose opacity eases toward a target, for fading the screen in
 * and out. Callers set the target with setTarg, or both values with setAll. They call update each
 * frame, draw after the scene, and poll isDone to learn when the fade has arrived.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class Fader
    {
        private float m_fade;
        private SpriteBatch m_fadeBatch;
        private Texture2D m_blackPxl;
        private float m_fadeTarg;

        public Fader(Game1 game)
        {
            m_fadeBatch = game.guiSpriteBatch;

            Color[] data = new Color[1];
            m_blackPxl = new Texture2D(game.GraphicsDevice, 1, 1);

            data[0] = Color.Black;

            m_blackPxl.SetData<Color>(data);
            m_fade = 0.0f;
            m_fadeTarg = 0.0f;
        }

        public void update(GameTime time)
        {
            if (m_fade < m_fadeTarg)
            {
                // The fade moves 2 units per second, so going from 0 to 1 takes half a second. A
                // 16 ms frame steps it by 0.032, and the clamp below stops it exactly on the
                // target.
                m_fade += ((float)time.ElapsedGameTime.Milliseconds / 1000) * 2; ;
                if (m_fade > m_fadeTarg)
                {
                    m_fade = m_fadeTarg;
                }
            }

            if (m_fade > m_fadeTarg)
            {
                m_fade -= ((float)time.ElapsedGameTime.Milliseconds / 1000) * 2;
                if (m_fade < m_fadeTarg)
                {
                    m_fade = m_fadeTarg;
                }
            }
        }

        public void draw()
        {
            m_fadeBatch.Begin();
            // Alpha is 255 times the fade, so the fade is expected to stay in 0..1. The overlay
            // covers a fixed 1280x720 area.
            m_fadeBatch.Draw(m_blackPxl, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, (int)(byte)(255.0f * m_fade)));
            m_fadeBatch.End();
        }

        public void setAll(float fade, float targ)
        {
            m_fade = fade;
            m_fadeTarg = targ;
        }

        public void setTarg(float targ)
        {
            m_fadeTarg = targ;
        }

        public bool isDone()
        {
            // Exact float comparison works here because update snaps m_fade onto the target.
            return m_fadeTarg == m_fade;
        }
    }
}
