/*
 * On the player's first entry, confines the camera to one height, activates the given actor, moves
 * the player's start point into that area and plays an intro sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    // trigger
    class TriggerGnome:Triggers
    {
        // actors
        Actor mGnome;

        public TriggerGnome(Rectangle rect, Scene scene, Actor gnome)
            : base(rect, scene)
        {
            mGnome = gnome;
        }

        // action
        override protected void action()
        {
            if (!mTriggered)
            {
                // camera
                mScene.mCamera.setMinPosition(new Vector2(0.0f, 2160.0f));
                // Min and max share Y 2160, so the camera is held at that height while X ranges
                // from 0 to 1280.
                mScene.mCamera.setMaxPosition(new Vector2(1280.0f, 2160.0f));
                
                // activate gnome
                mGnome.mActive = true;
                mScene.mProgress.setPlayerStartPoint(new Vector2(640.0f, 2080.0f));

                // audio
                mScene.mAudioMgr.playAndDispose("gnome_intro");

                // done
                mTriggered = true;


            }

        }

    }
}
