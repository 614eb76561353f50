/*
 * Kills the given player while the player is in the area; mTriggered is never set, so death is
 * called on every overlapping update.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class TriggerPlayerDeath:Triggers
    {
        PlayerKitty mPlayer;

        // constructor
        public TriggerPlayerDeath(Rectangle rect, Scene scene, PlayerKitty player)
            : base(rect, scene)
        {

            mPlayer = player;

            // Starts active, so update tests the area from the first frame.
            mActivateType = ActivateType.OnTrigger;
            mActive = true;
        }

        // action
        override protected void action()
        {
            if (!mTriggered)
            {
                mPlayer.death();


            }

        }
    }
}
