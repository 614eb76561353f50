/*
 * Marks the scene complete the first time the player overlaps the trigger area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace lolKitty
{
    // Trigger to finish the level
    class TriggerFinishLevel : Triggers
    {
        public TriggerFinishLevel(Rectangle rect, Scene scene, bool alive)
            : base(rect, scene)
        {
            mAlive = alive;
        }

        // action
        override protected void action()
        {
            // mTriggered stops the scene state from being set again on later overlapping updates.
            if (!mTriggered)
            {
                mScene.mState = SceneState.Complete;
                mTriggered = true;

            }

        }

    }
}
