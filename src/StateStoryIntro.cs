/*
 * Runs a typewriter-style story intro. update reveals one more character every 0.05 seconds, and
 * draw shows the revealed prefix in green at (128, 128) with a blinking underscore cursor. After
 * the whole text is shown, a further 3-second hold sets m_done. getTransition then returns
 * "load_level", and pressing A jumps there at any time. enter restarts the reveal and switches
 * game rendering and running off.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateStoryIntro : State
    {
        Game1 m_game;

        float m_countdown = 0.0f;

        int m_letters = 0;
        bool m_textFinished = false;

        bool m_done = false;

        float m_timer = 0.0f;

        int m_sound = 0;

    #region TextDeclaration 

	// In 1993 a group of Satanic Estate Agents bought up property in key areas of

	// the world to act as a demonic staging area and gateway to the depths of hell, 

	// summoning forth unspeakable evil. Lol Lol  Kitty, a weaponized house cat and 

	// government black project is deployed  by the US Military in order to take out 

	// the trash.

    #endregion

        string m_introText =     " In 1993 a group of Satanic Estate Agents bought up property in key areas of\r\n" +
                                 "the world to act as a demonic staging area and gateway to the depths of hell, \r\n" +
                                 "summoning forth unspeakable evil. Lol Lol  Kitty, a weaponized house cat and \r\n" +
                                 "government black project is deployed  by the US Military in order to take out \r\n"+
                                 "the trash.";

        public StateStoryIntro(Game1 game)
        {
            m_game = game;
        }



        public override void draw()
        {
            // The cursor follows the sign of sin(timer × 16), so it is visible for half of each
            // period of roughly 0.39 seconds.
            Boolean showCursor = (Math.Sin(m_timer *16.0f) > 0.0f);
            m_game.guiSpriteBatch.Begin();
            if (showCursor)
            {
                // update keeps m_letters at or below the text length, so Substring stays in range.
                m_game.guiSpriteBatch.DrawString(m_game.fontRegister["main"], m_introText.Substring(0, m_letters) +"_", new Vector2(128, 128), Color.Green);
            }
            else
            {
                m_game.guiSpriteBatch.DrawString(m_game.fontRegister["main"], m_introText.Substring(0, m_letters), new Vector2(128, 128), Color.Green);
            }
            m_game.guiSpriteBatch.End();
        }


        public override void update(GameTime time)
        {
            m_timer += (float)time.ElapsedGameTime.TotalSeconds;

            m_countdown -= (float)time.ElapsedGameTime.TotalSeconds;

            // When the countdown expires after the text has finished, the state is marked done.
            // The rest of the block still runs, and the clamp below restores the letter count.
            if (m_countdown < 0)
            {
                if (m_textFinished)
                {
                    m_done = true;
                }

                m_countdown = 0.05f;

                m_letters++;
                // m_sound alternates between 1 and 0 on successive ticks.
                m_sound--;

                if( m_sound < 0 )
                {
                    m_sound = 1;
                }

                // Going one past the end means every character is shown, so the count is pulled
                // back and a 3-second hold begins.
                if (m_letters > m_introText.Length)
                {
                    m_letters = m_introText.Length;
                    m_textFinished = true;
                    m_countdown = 3.0f;
                }
            }

        }


        public override void enter()
        {
            // m_timer is not reset, so the cursor blink carries its phase over from earlier
            // visits.
            m_textFinished = false;
            m_done = false;

            m_countdown = 0.0f;
            m_letters = 0;

            m_game.fader.setTarg(0.5f);

            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;
        }

        public override void exit()
        { }

        public override string getName()
        {
            return "story_intro";
        }

        public override string getTransition()
        {
            if (m_game.inputRegister.isPressed(Buttons.A) || m_done)
            {
                return "load_level";
            }

            // Returning null keeps this state active.
            return null;
        }
    }
}
