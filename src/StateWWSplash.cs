/*
 * Shows a logo splash that rises from the bottom of the frame, holds, then sinks back while the
 * fader is driven toward 1, and hands over to splash_screen once both the sink and the fade are
 * finished. m_offset is how far the logo has risen, in pixels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateWWSplash : State
    {
        Game1 m_game;

        bool m_upDone;
        bool m_done;
        bool m_waitDone;

        double m_offset;
        double m_wait;
        
        Texture2D m_texture;

        public StateWWSplash(Game1 game)
        {
            m_game = game;
            m_texture = m_game.Content.Load<Texture2D>("image\\wwlogo");
        }

        public override void enter()
        {
            m_offset = 0;
            m_upDone = false;
            m_done = false;
            // Hold time in seconds, counted once the logo is fully up.
            m_wait = 1.8;
            m_game.audioManager.playAndDispose("wwrx");
        }

        public override void exit()
        {

        }

        public override void update(GameTime time)
        {
            float elapsed = (float)time.ElapsedGameTime.TotalSeconds;

            if (m_upDone)
            {
                m_wait -= elapsed;
                if (m_wait < 0 )
                    m_waitDone = true;
            }

            if (m_waitDone)
            {
                // Sinks at 256 px/s, the same speed as the rise, so a 256-pixel-tall logo takes 1
                // s each way.
                m_offset += -256 * elapsed;

                m_game.fader.setTarg(1);

                if (m_offset < 0)
                    m_done = true;
            }
            else
            {
                m_offset += 256 * elapsed;
                if (m_offset > m_texture.Height )
                {
                    m_offset = m_texture.Height;
                    m_upDone = true;
                }
            }

        }

        public override string getTransition()
        {
            // Both the finished sink and a finished fader are needed, so the next state starts
            // only after the fade ends.
            if (m_done && m_game.fader.isDone())
                return "splash_screen";

            return null;
        }

        public override string getName()
        {
            return "ww_splash";
        }

        public override void draw()
        {
            m_game.GraphicsDevice.Clear(Color.White);

            m_game.guiSpriteBatch.Begin();

            // Centred on x 640; at full offset the logo's bottom edge sits at y 720.
            m_game.guiSpriteBatch.Draw(m_texture, new Vector2(640 - m_texture.Width / 2,
                720 - (float)m_offset), Color.White);

            m_game.guiSpriteBatch.End();

        }
    }

}
