/*
 * A menu state that shows the controls image over the animated title screen. enter stops game
 * running and rendering, dims the title to half through the fader, loads the image and hides the
 * button prompts. exit drops the image reference, and pressing B requests the "title" state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateInstructions : State
    {
        private Game1 m_game;
        private Texture2D m_instructionsTexture;

        public StateInstructions(Game1 game)
        {
            m_game = game;
        }

        public override void draw()
        {
            m_game.titleScreen.Draw(null);
            m_game.fader.draw();

            m_game.guiSpriteBatch.Begin();
            // A 1080x520 image at (100,100) leaves a 100 px margin on every side of a 1280x720
            // screen.
            m_game.guiSpriteBatch.Draw(m_instructionsTexture, new Rectangle(100, 100, 1080, 520), Color.White);
            m_game.guiSpriteBatch.End();
        }

        public override void update(GameTime time)
        {
            m_game.titleScreen.Update(time);
        }

        public override void enter()
        {
            m_game.fader.setTarg(0.5f);
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;

            m_instructionsTexture = m_game.Content.Load<Texture2D>(@"image\controls");

            m_game.m_showAContinue = false;
            m_game.m_showASelect = false;
            m_game.m_showB = false;
        }

        public override void exit()
        {
            m_instructionsTexture = null;
        }

        public override string getName()
        {
            return "instructions";
        }

        public override string getTransition()
        {
            if (m_game.inputRegister.isPressed(Buttons.B))
            {
                return "title";
            }

            // null means stay in this state.
            return null;
        }
    }
}
