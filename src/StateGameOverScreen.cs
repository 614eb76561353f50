/*
 * Game-over state that stops the scene, pauses the player and enemies, plays end music, and shows
 * a full-screen image that fades in and out over five seconds. It leaves for the "initialize"
 * state when the countdown ends or X is pressed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;

namespace lolKitty
{
    class StateGameOverScreen : State
    {
        Game1 m_game;

        bool m_done;
        float m_countdown;

        Texture2D m_texture;

        Cue music;

        public StateGameOverScreen(Game1 game)
        {
            m_game = game;
        }

        public override void draw()
        {
            // The countdown runs from 5 to 0: above 4 the image fades in, so 4.5 gives 0.5; below
            // 1 it fades out with the remaining time; in between it is fully opaque.
            float fade = 1;
            if (m_countdown > 4)
                fade = 1 - (m_countdown - 4);

            if (m_countdown < 1)
                fade = m_countdown;

            m_game.guiSpriteBatch.Begin();
            m_game.guiSpriteBatch.Draw(m_texture, new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255, (int)(byte)(fade * 255)));
            m_game.guiSpriteBatch.End();
        }

        public override void update(GameTime time)
        {
            m_countdown -= (float)time.ElapsedGameTime.TotalSeconds;

            if (m_countdown < 0)
                m_done = true;
        }

        public override void enter()
        {          
            m_done = false;
            m_countdown = 5;

            // Clearing both flags stops Game1 updating and drawing the scene while this screen
            // shows.
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;

            m_texture = m_game.Content.Load<Texture2D>("image\\game over");

            if (m_game.scene != null && m_game.scene.mCue != null)
            {
                m_game.scene.mCue.Stop(AudioStopOptions.AsAuthored);
            }

            // This part needs m_game.scene to be set on entry.
            m_game.scene.mPlayer.pause();
            for (int i = 0; i < m_game.scene.mEnemyList.Count; i++)
            {
                m_game.scene.mEnemyList[i].pause();
            }

            music = m_game.audioManager.playAndDispose("music_endgame");
        }

        public override void exit()
        {
            m_texture = null;

            if (m_game.scene.mCue != null)
            {
                m_game.scene.mCue.Dispose();
            }
        }

        public override string getName()
        {
            return "game_over";
        }

        public override string getTransition()
        {
            if (m_game.inputRegister.isPressed(Buttons.X) || m_done)
            {
                return "initialize";
            }

            // Returning null keeps this state active.
            return null;
        }
    }
}
