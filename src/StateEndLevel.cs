/*
 * Tear-down step between levels: on enter it saves progress outside trial mode, stops the level
 * music and the game loop, releases the current scene and forces a garbage collection;
 * getTransition always names load_level.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace lolKitty
{
    class StateEndLevel : State
    {
        Game1 m_game;

        public StateEndLevel(Game1 game) : base()
        {
            m_game = game;
        }

        public override void draw()
        {
        }

        public override void update(GameTime time)
        {
        }

        public override void enter()
        {
            // Guide.IsTrialMode comes from XNA GamerServices; in trial mode nothing is saved.
            if (!Guide.IsTrialMode)
            {
                m_game.save();
            }

            // The null check lets this state run when no scene is loaded; clearing the reference
            // afterwards lets the collection below reclaim it.
            if (m_game.scene != null)
            {
                if (m_game.scene.mCue != null) //Stop music
                    m_game.scene.mCue.Stop(AudioStopOptions.AsAuthored);

                m_game.gameState.m_gameRendering = false;
                m_game.gameState.m_gameRunning = false;

                // Remove all sprites from BM scene
                m_game.scene.mSpriteReg.removeAll();
                m_game.scene.unload();
                m_game.scene = null;
            }

            GC.Collect(); // Make a TON of GC here, so it doens't happen midgame
        }

        public override void exit()
        {
            m_game.fader.setAll(1.0f, 1.0f);
        }

        public override string getName()
        {
            return "end_level";
        }

        public override string getTransition()
        {
            return "load_level";
        }
    }
}
