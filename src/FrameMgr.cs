using Microsoft.Xna.Framework;

namespace lolKitty
{
    /// <summary>
    /// Steps through the frames of a SpriteMap at a set rate, forward or backward within a play
    /// range. A repeating run wraps to the other end of the range; a non-repeating one stops on
    /// its last frame and reports finished.
    /// </summary>
    class FrameMgr
    {
        SpriteMap mSpriteMap;
        int mCurrentIndex;
        int mFirstFrame;
        int mLastFrame;
        float mFrameTime = 1.0f / 25;
        float mElapsed;
        bool mRepeat = true;
        bool mForward = true;
        bool mPlaying;
        bool mFinished;

        /// <summary>
        /// Starts the whole map from frame zero, playing forward.
        /// </summary>
        public void LoadSpriteMap(SpriteMap spriteMap, int fps, bool repeat)
        {
            mSpriteMap = spriteMap;
            setFPS(fps);
            mRepeat = repeat;
            mForward = true;
            mFirstFrame = 0;
            mLastFrame = spriteMap.getTotalFrames() - 1;
            mCurrentIndex = 0;
            mElapsed = 0;
            mFinished = false;
            mPlaying = true;
        }

        public void update(GameTime gameTime)
        {
            if (!mPlaying || mSpriteMap == null) { return; }

            mElapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
            while (mPlaying && mElapsed >= mFrameTime)
            {
                mElapsed -= mFrameTime;
                step();
            }
        }

        private void step()
        {
            int end = mForward ? mLastFrame : mFirstFrame;
            if (mCurrentIndex == end)
            {
                if (mRepeat)
                {
                    mCurrentIndex = mForward ? mFirstFrame : mLastFrame;
                }
                else
                {
                    mFinished = true;
                    mPlaying = false;
                }
            }
            // An index left outside the range by setFrame or a new range wraps back into it.
            else if (mCurrentIndex < mFirstFrame || mCurrentIndex > mLastFrame)
            {
                mCurrentIndex = mForward ? mFirstFrame : mLastFrame;
            }
            else
            {
                mCurrentIndex += mForward ? 1 : -1;
            }
        }

        public void play()
        {
            mPlaying = true;
            mFinished = false;
        }

        public void pause()
        {
            mPlaying = false;
        }

        public void stop()
        {
            mPlaying = false;
            mFinished = false;
            mElapsed = 0;
        }

        public void setRepeat(bool repeat)
        {
            mRepeat = repeat;
        }

        public void setForwardDir(bool forward)
        {
            mForward = forward;
        }

        public void reverseDir()
        {
            mForward = !mForward;
        }

        public void setFPS(int fps)
        {
            mFrameTime = 1.0f / fps;
        }

        public void setFrame(int index)
        {
            mCurrentIndex = index;
            mFinished = false;
        }

        public void setPlayRange(int first, int last)
        {
            mFirstFrame = first;
            mLastFrame = last;
        }

        public int getCurrentIndex()
        {
            return mCurrentIndex;
        }

        public int getLastFrameIndex()
        {
            return mLastFrame;
        }

        public bool isFinished()
        {
            return mFinished;
        }

        /// <summary>
        /// The current frame's top-left pixel on its sheet.
        /// </summary>
        public Vector2 getOrigin()
        {
            return mSpriteMap.frames[mCurrentIndex].origin;
        }

        public int getSheetID()
        {
            return mSpriteMap.frames[mCurrentIndex].sheetID;
        }
    }
}
