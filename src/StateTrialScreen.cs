/*
 * Game state shown in trial mode. It pauses the game, sets the fader target to 0.5 and shows a
 * purchase prompt, and X on the pad reported by whoIsPressed opens the marketplace. Once
 * Guide.IsTrialMode turns false, it fades back up and waits for START, after which getTransition
 * names "end_level". enter and exit switch the game's running flag off and on, and load and drop
 * the overlay texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace lolKitty
{
    class StateTrialScreen : State
    {
        Game1 m_game;
        bool m_done;
        Texture2D m_trialOverlay;
        bool m_pressedStart;

        public StateTrialScreen(Game1 game)
        {
            m_game = game;
        }

        /// <summary>
        /// m_done picks the view: the purchase prompt over the overlay, or the continue prompt.
        /// Each line is centred by its measured width, and the purchase prompt is drawn a second
        /// time in black, one pixel right and down.
        /// </summary>
        public override void draw()
        {
            SpriteFont mainFont = m_game.fontRegister["main"];
            SpriteFont titleFont = m_game.fontRegister["title"];

            if (m_done == false)
            {
                Vector2 txtDim = mainFont.MeasureString("Press X on a signed in pad to buy");

                m_game.guiSpriteBatch.Begin();

                m_game.guiSpriteBatch.Draw(m_trialOverlay, new Vector2(0, 0), Color.White);

                m_game.guiSpriteBatch.DrawString(mainFont,
                                                 "Press X on a signed in pad to buy",
                                                 new Vector2(Game1.GRAPHICS_WIDTH / 2 - txtDim.X / 2, 620 + 0),
                                                 Color.White);

                m_game.guiSpriteBatch.DrawString(mainFont,
                                                 "Press X on a signed in pad to buy",
                                                 new Vector2(Game1.GRAPHICS_WIDTH / 2 - txtDim.X / 2 + 1, 620 + 1),
                                                 Color.Black);

       

                m_game.guiSpriteBatch.End();
            }
            else
            {
                Vector2 lvlDim = titleFont.MeasureString("Press START to continue game");

                m_game.guiSpriteBatch.Begin();

                m_game.guiSpriteBatch.DrawString(titleFont,
                                                 "Press START to continue game",
                                                 new Vector2(Game1.GRAPHICS_WIDTH / 2 - lvlDim.X / 2, 200 + 100),
                                                 Color.White);
       

                m_game.guiSpriteBatch.End();
            }
        }

        /// <summary>
        /// Trial mode is checked every update, so a purchase made in the marketplace ends the
        /// prompt without further input. A code of -1 is treated as no press; any other code is
        /// cast straight to PlayerIndex.
        /// </summary>
        public override void update(GameTime time)
        {
            if (!Guide.IsTrialMode)
            {
                m_done = true;
            }

            if (!m_done)
            {
                int code = m_game.inputRegister.whoIsPressed(Buttons.X);

                if (code != -1)
                {
                    Guide.ShowMarketplace((PlayerIndex)code);
                    
                }
            }
            else
            {
                m_game.fader.setTarg(1.0f);

                if (m_game.inputRegister.isPressed(Buttons.Start, true))
                {
                    m_pressedStart = true;
                }
            }
        }

        public override void enter()
        {
            m_game.fader.setTarg(.5f);
            m_game.gameState.m_gameRunning = false;
            // Resetting the flags here makes every entry start from the purchase prompt.
            m_done = false;
            m_pressedStart = false;
            m_trialOverlay = m_game.Content.Load<Texture2D>("image\\trial");
            m_game.inputRegister.unlock();
        }

        public override void exit()
        {
            m_game.gameState.m_gameRunning = true;
            m_trialOverlay = null;
        }


        public override string getName()
        {
            return "trial_screen";
        }

        /// <summary>
        /// Null keeps this screen; "end_level" is returned only after the purchase is done and
        /// START has been seen.
        /// </summary>
        public override string getTransition()
        {
            if (m_done && m_pressedStart)
            {
                return "end_level";
            }
            

            return null;
        }
    }
}
