/*
 * Credits screen state: draws the animated title screen dimmed by the fader, puts the credits and
 * sound-licence text on top, and names the title state as its transition when B is pressed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateCredits : State
    {
        Game1 m_game;

        string s_credits = @"
Sam Porter
Original Concept, Character Design, Art & Animation, Voice Actor

Dana Reyes
Producer, Programmer, Level Design, Tool engineer

Lee Hollis
Music & SoundFX

Pat Quinlan
Programmer, FrontEnd & Build engineer

Additional thanks to our beta testers Robin Ames & Jordan Vale";

        string s_attribution = @"
'Machine Gun.wav' Sound Effect used under license: Attribution 3.0 Unported
Recorded by www.blastwavefx.com, Sourced From: www.soundbible.com
            
'Cat2.wav' sample used used under licence: Creative Commons Sampling Plus 1.0
Recorded by user 'SoundGatherer', Sourced From www.freesound.org

";

        public StateCredits(Game1 game) : base()
        {
            m_game = game;
        }

        public override void draw()
        {
            // TitleScreen.Draw never reads its argument, so null is passed; update keeps the
            // animation running behind the text.
            m_game.titleScreen.Draw(null);

            m_game.fader.draw();

            m_game.guiSpriteBatch.Begin();

            var mainFont = m_game.fontRegister["main"];
            var smallFont = m_game.fontRegister["small"];

            // Both strings begin with a line break, so each block starts one line below its given
            // position.
            m_game.guiSpriteBatch.DrawString(mainFont, s_credits, new Vector2(300, 64), Color.White);

            m_game.guiSpriteBatch.DrawString(smallFont, s_attribution, new Vector2(300, 520), Color.White);
                       
            m_game.guiSpriteBatch.End();
        }

        public override void update(GameTime time)
        {
            m_game.titleScreen.Update(time);
        }

        public override void enter()
        {
            // Fades halfway so the text reads over the title art, stops game rendering and
            // running, and shows only the B prompt that getTransition responds to.
            m_game.fader.setTarg(0.5f);
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;
            m_game.m_showAContinue = false;
            m_game.m_showASelect = false;
            m_game.m_showB = true;
        }

        public override void exit()
        {
        }

        public override string getName()
        {
            return "credits";
        }

        public override string getTransition()
        {
            if (m_game.inputRegister.isPressed(Buttons.B))
                return "title";

            return null;
        }
    }
}
