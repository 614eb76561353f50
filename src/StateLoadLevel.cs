/*
 * Game state that builds the next Scene on a background thread while the main thread shows the
 * controls picture, a spinning icon and "Loading...". enter releases the title screen and starts
 * the thread. threadedLoad unloads any old scene, builds the new one for the game's current level
 * index, then sets m_loaded, which getTransition turns into the "playing" transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Threading;
namespace lolKitty
{
    class StateLoadLevel : State
    {
        private Game1 m_game;
        /// <summary>
        /// volatile, so the main thread's getTransition reads the flag written by the load thread
        /// rather than a cached value.
        /// </summary>
        private volatile bool m_loaded = false;
        private Thread m_loadThread;
        private SpriteBatch m_loadSpinBatch;
        private Texture2D m_loadTex;
        private Texture2D m_instructionsTexture = null;
        private float m_rot = 0f;
        public StateLoadLevel(Game1 game)
        {
            m_loadSpinBatch = new SpriteBatch(game.GraphicsDevice);
            m_loadTex = game.Content.Load<Texture2D>("image\\Loading1_0_68x68");
            m_game = game;
        }
        public override void draw()
        {
            // pos centres the text on x = 780 by subtracting half its measured width.
            SpriteFont font = m_game.fontRegister["main"];
            // text position
            Vector2 pos = new Vector2(780 - (font.MeasureString("Loading...").X / 2), 580);
            m_loadSpinBatch.Begin();
            m_loadSpinBatch.Draw(m_instructionsTexture, new Rectangle(100,100,1080,520), Color.White);
            // The spinner is drawn at (1180, 620), rotated by m_rot around its own centre.
            m_loadSpinBatch.Draw(m_loadTex, new Vector2(1180, 620), null , Color.White, m_rot, new Vector2(m_loadTex.Width / 2, m_loadTex.Height / 2), 1.0f, SpriteEffects.None, 0);
            m_loadSpinBatch.DrawString(font, "Loading...", pos, Color.White);
            m_loadSpinBatch.End();

        }
        public override void update(GameTime time)
        {
            GC.Collect();
            // Milliseconds is the whole-millisecond part of the frame time, so the spinner turns
            // about one radian per second. The 5 ms sleep gives up the CPU each frame.
            m_rot += time.ElapsedGameTime.Milliseconds / 1000f;
            Thread.Sleep(5);
        }
        public override void enter()
        {
            m_instructionsTexture = m_game.Content.Load<Texture2D>("image\\controls");
            if (m_game.titleScreen != null)
            {
                m_game.titleScreen.mSpriteMapRegister.removeAll();
                m_game.titleScreen = null;
            }
            GC.Collect();
            m_rot = 0.0f;
            m_loaded = false;
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;
            m_game.m_showAContinue = false;
            m_game.m_showASelect = false;
            m_game.m_showB = false; 
            m_loadThread = new System.Threading.Thread(new ThreadStart(threadedLoad));
            m_loadThread.Start();
        }
        public void threadedLoad()
        {
            if (m_game.scene != null)
            {
                // The old scene's sprites are removed before unload, which nulls mSpriteReg.
                m_game.scene.mSpriteReg.removeAll();
                m_game.scene.unload();
            }
            m_game.scene = null;
            // The new scene takes the level index current at this moment, as set earlier through
            // setLevelIndex.
            m_game.scene = new Scene(m_game, m_game.inputRegister, m_game.getLevelIndex(), m_game.audioManager);
            // The flag is set only after the Scene constructor returns and the scene is assigned,
            // so the state never reports "playing" before that.
            m_loaded = true;
        }
        public override void exit()
        {
            m_instructionsTexture = null;
        }
        public override string getName()
        {
            return "load_level";
        }
        public override string getTransition()
        {
            if (m_loaded)
            {
                return "playing";
            }
            else
            {
                return null;
            }
        }
    }
}
