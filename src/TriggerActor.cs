/*
 * Sets a given actor's active flag to a chosen value the first time the player enters the area;
 * later entries change nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class TriggerActor : Triggers
    {
        // actors
        Actor mActor;
        bool mActivate;

        public TriggerActor(Rectangle rect, Scene scene, Actor actor, bool activate)
            : base(rect, scene)
        {
            mActor = actor;
            mActivate = activate;
        }

        // action
        override protected void action()
        {
            if (!mTriggered)
            {
                mActor.mActive = mActivate;
                mTriggered = true;
            }

        }

    }
}
