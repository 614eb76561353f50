/*
 * An actor that falls until it lands on the screen map. When the player's bounding box touches it,
 * it becomes bagged: it swaps to a stopped bagged animation, records a respawn point for the
 * player and plays collection sounds. update runs movement and collision only while airborne, then
 * the player check, then processStates. processStates deactivates it once it is bagged and
 * grounded, and plays a random ping-pong cue once per animation loop. The animation speed is
 * re-rolled every two seconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace lolKitty
{
    class FriendlyPodgy : Actor
    {
        private AABB mAABB;
        Vector2 mVelocity = new Vector2();
        private Sprite mSpritePodgy = new Sprite();
        /// <summary>
        /// Only the Y component is used, and it serves as a fixed fall speed rather than an
        /// acceleration.
        /// </summary>
        Vector2 mGravity = new Vector2(0f, 2f);

        private bool mGrounded = false;
        private PodgyState mPodgyState;
        private int mRespawnPointIndex;
        private bool mSoundFlag;
        private float mBatSpeedDelta = 0f;

        private bool mPlaySound = true;

        public FriendlyPodgy(Vector2 position, int respawnIndex, Scene scene)
            : base(scene)
        {
            mRespawnPointIndex = respawnIndex;

            mOriginPosition = position;
            mVelocity = new Vector2(0f, 0f);
            mDirection = Direction.Left;
            // The box starts at (0,0) and is first placed when update calls setPosition.
            mAABB = new AABB(new Vector2(0f, 0f), 100, 100, new Vector2(0f, 43f), new Vector2(0f, 43f), mDirection);
            mSpritePodgy.calibrateDir(Direction.Left);

            mSpritePodgy.setOrigin(mOriginPosition);
            mSpritePodgy.setLocalPositions(new Vector2(-45f, 0f), new Vector2());
            mSpritePodgy.frameMgr.setRepeat(true);

            //Load Podgy
            mSpritePodgy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.podgyIdle));

        }


        public override void defaultResponse(Vector2 hitPosition)
        {
            
        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void setPodgyState(PodgyState state)
        {
            mPodgyState = state;
        }

        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        /// <summary>
        /// Keeps the box and the sprite in step with mOriginPosition, so collision and drawing
        /// agree.
        /// </summary>
        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpritePodgy.setOrigin(mOriginPosition);
        }

        private bool isGrounded()
        {
            return mGrounded;
        }

        public override void update(GameTime gameTime)
        {
            // Once processStates clears mActive, the podgy is no longer moved, checked against the
            // player or animated.
            if (mActive == false)
            {
                return;
            }

            //Temporary Solution to Friendly Podgy Movement
            if (isGrounded() == false)
            {
                // When grounded, this whole block is skipped, and mGrounded is not set true again
                // anywhere else, so a landed podgy stays put. Fall speed is 2 * 100 = 200 units
                // per second no matter how long it has been airborne.
                mVelocity.Y = mGravity.Y;

                setPosition(new Vector2(mOriginPosition.X + mVelocity.X * 200f * (float)gameTime.ElapsedGameTime.TotalSeconds,
                    mOriginPosition.Y + mVelocity.Y * 100f * (float)gameTime.ElapsedGameTime.TotalSeconds));

                mGrounded = false;
                Vector2 toFix = new Vector2(0f, 0f);
                // toFix receives the push-out vector. A mostly horizontal push means a wall, so X
                // speed stops; a mostly vertical upward push means it landed. When both components
                // are equal in size, neither velocity changes.
                if (mScene.mScreenMap.collision(mAABB, ref toFix))
                {
                    setPosition(mOriginPosition + toFix);
                    if (Math.Abs(toFix.X) > Math.Abs(toFix.Y))
                    {
                        mVelocity.X = 0f;
                    }
                    else if (Math.Abs(toFix.X) < Math.Abs(toFix.Y))
                    {
                        if (toFix.Y < 0f)
                        {
                            mGrounded = true;
                        }
                        mVelocity.Y = 0f;
                    }
                }
            }


            // This overlap test runs every active frame, and bagged ignores repeat calls through
            // its state check.
            if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()) == true)
            {
                bagged();
            }

            processStates();

            // Each time more than 2 s have passed, the frame rate is re-rolled within 12..59
            // (Next's upper bound is exclusive) and the leftover time is dropped.
            mBatSpeedDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (mBatSpeedDelta > 2f)
            {
                mBatSpeedDelta = 0f;
                mSpritePodgy.frameMgr.setFPS(mScene.mRandomizer.Next(12, 60));
            }
            
            mSpritePodgy.update(gameTime);
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mVisible)
            {
                mSpritePodgy.draw(spriteBatch);
            }
        }

        private void processStates()
        {
            if (mPodgyState == PodgyState.bagged)
            {
                // A podgy bagged in mid-air stays active until it lands, then stops updating.
                if (isGrounded())
                {
                    mActive = false;
                    return;
                }
            }
            if (mAudible)
            {
                // mPlaySound limits the cue to once per loop: it is cleared on the last frame and
                // re-armed when the animation wraps to frame 0.
                if (mSpritePodgy.frameMgr.getCurrentIndex() == mSpritePodgy.frameMgr.getLastFrameIndex() && mPlaySound == true)
                {
                    mPlaySound = false;
                    // Picks either cue with equal odds.
                    if (mScene.mRandomizer.NextDouble() < 0.5)
                    {
                        mScene.mAudioMgr.playAndDispose("ping_pong_1");
                    }
                    else
                    {
                        mScene.mAudioMgr.playAndDispose("ping_pong_2");
                    }
                }
                if (mSpritePodgy.frameMgr.getCurrentIndex() == 0)
                {
                    mPlaySound = true;
                }
            }

        }
        public void bagged()
        {
            if (mPodgyState != PodgyState.bagged)
            {
                mPodgyState = PodgyState.bagged;

                //Change Podgy's Animation
                mSpritePodgy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.podgyBagged));
                mSpritePodgy.frameMgr.stop();

                //Update the player's Reset Point:
                mScene.mProgress.updateRespawnPoint(mOriginPosition + new Vector2(0f, -100f), mRespawnPointIndex);
                //Audio
                mScene.mAudioMgr.playAndDispose("podgecollect_sad");
                mScene.mAudioMgr.playAndDispose("podge_bagrussle");
            }
        }
    }
}
