/*
 * Game state that shows a full-screen blue page of fixed white text. enter stops the scene's music
 * cue, empties its sprite register, unloads it and clears the game's scene reference. The state
 * then waits until Start is pressed or a 30 second countdown ends, and reports the "initialize"
 * transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace lolKitty
{
    class StateBSOD : State
    {
        private Game1 m_game;
        private float m_countdown;
        private bool m_done = false;
        private float m_timer;
        private Cue m_cue;
        private string m_text = "A problem has been detected and LolKitty has been \r\nshut down to prevent damage to your LOLs.\r\n\r\n" +
        "The problem seems to be caused by the following file: YOUWINTHG.AEM\r\n\r\n" +
        "PAGE_FAULT_IN_NONPAGED_AREA\r\n\r\n" +
        "If this is the first time you've seen this Stop error screen, rest"+
        "0x0000007B\r\n(0xF201B84C, 0xC00000034, 0x00000000, 0x00000000)\r\n"+
        "INACCESSIBLE_BOOT_DEVICE"+
        "\r\n\r\n***STOP: (0x000000A5, 0x50434146, 0xFFD0502C, 0x00000000)" +
        "\r\n\r\nMemory took a physical dump." +
        "\r\n\r\nPress CTRL+ALT+DEL to restart your LolKitty. If you do this, you will"+
        "ERROR: OE\r\n016F : BFF9B3D4";
        public StateBSOD(Game1 game)
        {
            m_game = game;
        }
        public override void draw()
        {
            // Draws the whole of m_text in a single DrawString at (128, 72) over a blue clear.
            m_game.GraphicsDevice.Clear(Color.Blue);
            m_game.guiSpriteBatch.Begin();
            m_game.guiSpriteBatch.DrawString(m_game.fontRegister["main"], m_text, new Vector2(128f, 72f), Color.White);
            m_game.guiSpriteBatch.End();
        }
        public override void update(GameTime time)
        {
            m_timer += (float)time.ElapsedGameTime.TotalSeconds;
            m_countdown -= (float)time.ElapsedGameTime.TotalSeconds;
            // m_done latches true once the countdown passes zero; enter resets both, so the 30 s
            // restarts on each visit.
            if (m_countdown < 0)
            {
                m_done = true;
            }
        }
        public override void enter()
        {
            m_done = false;
            m_countdown = 30f;
            // The game-state flags are cleared before the scene is torn down below.
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;
            if (m_game.scene != null)
            {
                if (m_game.scene.mCue != null)
                {
                    m_game.scene.mCue.Stop(AudioStopOptions.AsAuthored);
                }
                // The sprite register is emptied before unload, because unload sets mSpriteReg to
                // null. The scene reference is then dropped so GC.Collect can reclaim what it
                // held.
                m_game.scene.mSpriteReg.removeAll();
                m_game.scene.unload();
                m_game.scene = null;
            }
            GC.Collect();
        }
        public override void exit()
        {
            if (m_cue != null)
            {
                if (m_cue.IsPlaying)
                {
                    m_cue.Stop(AudioStopOptions.AsAuthored);
                }
            }
        }
        public override string getName()
        {
            return "bsod";
        }
        public override string getTransition()
        {
            // Pressing Start or an expired countdown returns "initialize"; any other frame returns
            // null.
            if (m_game.inputRegister.isPressed(Buttons.Start) || m_done)
            {
                return "initialize";
            }
            else
            {
                return null;
            }
        }
    }
}
