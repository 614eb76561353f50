/*
 * End-of-level statistics screen run as a game State. enter loads the panel textures, dims the
 * game, clears the running flag, pauses the player and switches to the end-level music. draw
 * slides the three panels and the stats text in as m_timer counts down, update sets m_done on
 * Start or A, getTransition then names the next state, and exit drops the textures and sets the
 * running flag again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace lolKitty
{
    class StateStatsOverlay : State
    {
        Game1 m_game;

        bool m_done;

        Texture2D m_statsLeft;
        Texture2D m_statsRight;
        Texture2D m_statsBot;

        float m_timer;

        public StateStatsOverlay(Game1 game)
        {
            m_game = game;
        }

        public override void draw()
        {
            SpriteFont font = m_game.fontRegister["stats"];
            // m_timer runs from 2 to 0, so the offset is the full screen width at entry, one
            // eighth of it at m_timer 1 and zero once the panels reach their final places.
            float slideOffset = Game1.GRAPHICS_WIDTH * (float)Math.Pow(m_timer / 2f, 3f);

            m_game.guiSpriteBatch.Begin();

            // Left panel slides in from the left, right panel from the right, and the bottom panel
            // and all text from below.
            m_game.guiSpriteBatch.Draw(m_statsLeft, new Vector2(0 - slideOffset, 36), Color.White);
            m_game.guiSpriteBatch.Draw(m_statsRight, new Vector2(0 + slideOffset, 36), Color.White);
            m_game.guiSpriteBatch.Draw(m_statsBot, new Vector2(0, 0 + slideOffset + 36), Color.White);

            m_game.guiSpriteBatch.DrawString(font, "Collectables Consumed: " + m_game.scene.mProgress.mTotalCollectablesFound + "/" + m_game.scene.mCollectables.getTotal(), new Vector2(300, 0 + slideOffset + 230), Color.White);

            if (m_game.scene.mProgress.mSecretFound == true)
            {            
                m_game.guiSpriteBatch.DrawString(font, "Secrets Found : 1/1 MEOW", new Vector2(300, 0 + slideOffset + 330), Color.White);
            }

            else
            {
                m_game.guiSpriteBatch.DrawString(font, "Secrets Found : 0/1", new Vector2(300, 0 + slideOffset + 330), Color.White);
            }

            m_game.guiSpriteBatch.DrawString(font, "Tangos Neutralised: " + m_game.scene.mProgress.mKillCount, new Vector2(300, 0 + slideOffset + 430), Color.White);
            m_game.guiSpriteBatch.DrawString(font, "Bullets Fired: " + m_game.scene.mProgress.mBulletCount, new Vector2(300, 0 + slideOffset + 530), Color.White);

            m_game.guiSpriteBatch.End();
        }

        public override void update(GameTime time)
        {
            m_timer -= (float)time.ElapsedGameTime.TotalSeconds;
            if (m_timer < 0f)
                m_timer = 0f;

            // Either button ends the screen at once, even while the panels are still sliding.
            if (m_game.inputRegister.isPressed(Buttons.Start))
                m_done = true;

            if (m_game.inputRegister.isPressed(Buttons.A))
                m_done = true;
        }

        public override void enter()
        {
            m_statsLeft = m_game.Content.Load<Texture2D>(@"image\epic");
            m_statsRight = m_game.Content.Load<Texture2D>(@"image\win");
            m_statsBot = m_game.Content.Load<Texture2D>(@"image\score");

            m_game.fader.setTarg(0.5f);

            m_game.gameState.m_gameRunning = false;

            m_done = false;
            m_timer = 2f;

            m_game.scene.mPlayer.pause();

            m_game.scene.mCue.Stop(AudioStopOptions.AsAuthored);
            // The new cue is stored back on the scene in place of the stopped one.
            m_game.scene.mCue = m_game.scene.mAudioMgr.playAndDispose("music_endlevel");
        }

        public override void exit()
        {
            m_statsLeft = null;
            m_statsRight = null;
            m_statsBot = null;

            m_game.gameState.m_gameRunning = true;
        }

        public override string getName()
        {
            return "stats_overlay";
        }

        public override string getTransition()
        {
            if (m_done)
            {
                // When getLevelIndex() is above 2 and the game runs in trial mode, the trial
                // screen comes next; otherwise end_level, and while m_done is false null names no
                // transition.
                if (m_game.getLevelIndex() > 2 && Guide.IsTrialMode == true)
                    return "trial_screen"; 

                return "end_level";
            }

            return null;
        }
    }
}
