/*
 * On the player's first entry, swaps the music cue and confines the camera to X 4192 to 4768 at
 * height 720. It also activates the given actor, moves the player's start point to 5000, 820 and
 * plays an intro sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class TriggerTroy:Triggers
    {
        // actors
        Actor mTroy;

        public TriggerTroy(Rectangle rect, Scene scene, Actor troy)
            : base(rect, scene)
        {
            mTroy = troy;
        }

        // action
        override protected void action()
        {
            if (!mTriggered)
            {
                // music
                if (mScene.mCue != null)
                {
                    // The old cue is stopped before the new one replaces it in mScene.mCue, so
                    // only the new track keeps playing.
                    mScene.mCue.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
                }
                mScene.mCue = mScene.mAudioMgr.playAndDispose("music_level6_b");

                // camera
                mScene.mCamera.setMinPosition(new Vector2(4192.0f, 720.0f));
                mScene.mCamera.setMaxPosition(new Vector2(4768.0f, 720.0f));

                // activate troy
                mTroy.mActive = true;
                mScene.mProgress.setPlayerStartPoint(new Vector2(5000.0f, 820.0f));

                // audio
                mScene.mAudioMgr.playAndDispose("troy_intro");

                // done
                mTriggered = true;


            }

        }

    }
}
