/*
 * A desk-bound boss that waits, roars and slams the floor on a timer. A slam hurts the player when
 * the fist box overlaps them, and it drops falling tiles. update calls processAI, which starts
 * calling attack every frame once three seconds have passed; attack is a state machine over
 * TroyState that also handles wind-up turning, the return to idle and rage bursts. Hits arrive
 * through defaultResponse, which lowers the Shield, triggers particles and calls death once the
 * shield stops functioning. The shield fraction drives the HealthBar overlay and the rage roll.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace lolKitty
{
    /// <summary>
    /// Stages of the loop run by attack(); once Death is set, none of attack()'s branches act any
    /// more.
    /// </summary>
    enum TroyState
    {
        idle,
        windUp,
        initIdle,
        attacking,
        DmgFlash,
        Death,
        Max

    }

    class EnemyTroy : Actor
    {
        /// <summary>
        /// Shared by every instance; rolled only at the return to idle to choose rage or wind-up.
        /// </summary>
        static Random sRandom = new Random();

        private Vector2 mVelocity = new Vector2();

        private Sprite mSpriteTroy = new Sprite();
        private Sprite mSpriteDesk = new Sprite();

        private TroyState mTroyState = TroyState.idle;
        private AABB mAABB_Head;
        private AABB mAABB_Fist;
        /// <summary>
        /// Seconds mAttackDelta must exceed before processAI starts calling attack().
        /// </summary>
        private float mIdleDuration = 3.0f;
        /// <summary>
        /// Seconds the roar loop on frames 2 to 11 plays before the slam animation takes over,
        /// timed by mRoaringPauseDelta.
        /// </summary>
        private float mRoaringDuration = .7f;
        /// <summary>
        /// Accumulates elapsed seconds and is reset only when an attack returns to idle.
        /// </summary>
        private float mAttackDelta = 0;
        /// <summary>
        /// Reset at the end of a non-rage attack but not between rage repeats, so the later slams
        /// of a burst skip the roar pause.
        /// </summary>
        private float mRoaringPauseDelta = 0;
        Shield mShield;
        /// <summary>
        /// Falling tiles spawned by slams; dead ones are dropped in updateProjectiles.
        /// </summary>
        private List<Projectile> mProjectileList;

        private ParticleSystem mBloodParticles;
        private ParticleSystem mDecalParticles;

        HealthBar mHealthBar;

        /// <summary>
        /// Lets the roar sound play once per slam; cleared on the thump frames.
        /// </summary>
        bool roaring = false;


        /// <summary>
        /// Makes the facing decision happen once per slam; cleared during the roar pause and on
        /// each rage restart.
        /// </summary>
        bool mDecidedDirection;

        bool mRaged = false;

        /// <summary>
        /// Extra slams left in a rage burst, counted down in the finish branch of attack().
        /// </summary>
        int mRageCount = 0;

        /// <summary>
        /// Seconds left in a wind-up before returning to idle; set to 2.
        /// </summary>
        float mWindupCounter = 0;
        /// <summary>
        /// Cooldown between wind-up turns, set to 2 after each turn and counted down only while
        /// winding up.
        /// </summary>
        float mDirChangeCounter = 0;

        /// <summary>
        /// Toggled once per slam, and the facing flips only when it was true, so starting from
        /// false the boss turns on every second slam.
        /// </summary>
        bool mSwitch = false;

        /// <summary>
        /// mActive stays false, so update does nothing and the health bar stays hidden until
        /// something else activates the boss. The desk sits 424 pixels below Troy's origin, frozen
        /// on frame 0 until death() switches it to frame 1. The shield starts at 1350, and
        /// defaultResponse removes 1 per counted hit.
        /// </summary>
        public EnemyTroy(Vector2 position, Scene scene)
            : base(ActivateType.OnTrigger, scene)
        {
            mOriginPosition = position;

            mVelocity = new Vector2(0, 0);
            mDirection = Direction.Right;
            // The head box is the hit target and the bounding rect; the fist box is the slam area
            // tested in floorThumped. Both take two offsets and the current facing, and flip()
            // updates them later.
            mAABB_Head = new AABB(new Vector2(0, 0), 80, 80, new Vector2(64, 300), new Vector2(260, 300), mDirection);
            mAABB_Fist = new AABB(new Vector2(0, 0), 200, 80, new Vector2(-100, 600), new Vector2(320, 600), mDirection);
            mShield = new Shield(1350);

            mSpriteDesk.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.troysDesk));
            Vector2 deskPos = mOriginPosition + new Vector2(0, 424);
            mSpriteDesk.setOrigin(deskPos);
            mSpriteDesk.frameMgr.stop();
            mSpriteDesk.frameMgr.setFrame(0);

            mSpriteTroy.calibrateDir(Direction.Right);
            mSpriteTroy.setOrigin(mOriginPosition);
            mSpriteTroy.setLocalPositions(new Vector2(0, 0), new Vector2(-180, 0));
            mSpriteTroy.frameMgr.setRepeat(true);
            mSpriteTroy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.troyIdle));

            mBloodParticles = new Blood(mOriginPosition, new Vector2(64, -57), new Vector2(260, -57), .05f, 1f, 200, scene);
            mDecalParticles = new TileDecal(mOriginPosition, new Vector2(64, -57), new Vector2(260, -57), .05f, 1f, 200, scene);

            mProjectileList = new List<Projectile>();

            // Bar drawn at (100, 565), 85 % of the 1024-pixel texture width wide, starting full.
            mHealthBar = new HealthBar("image\\troyHbarEMPTY_1024x120", "image\\troyHbarFULL_1024x120", scene.mGame, new Vector2(100, 565), 1f, 1024f * .85f, 102f);

            // Must come after the boxes, sprite and particle systems exist, since setPosition
            // moves all of them.
            setPosition(position);
            mActive = false;
        }

        /// <summary>
        /// A hit counts only when the player's centre is on the side the boss faces: left of the
        /// head centre when facing Left, right of it when facing Right. A counted hit takes 1 from
        /// the shield and switches on blood; any other hit switches on the decal particles. The
        /// active system's origin Y then moves to the hit height. death() is tried on every call
        /// and ignores repeats.
        /// </summary>
        public override void defaultResponse(Vector2 hitPosition)
        {
            if (mDirection == Direction.Left)
            {
                Rectangle playerRect = mScene.mPlayer.getBoundingRect();
                if(playerRect.Center.X < mAABB_Head.getRect().Center.X)
                {
                    mShield.hit(1);
                    mBloodParticles.mActive = true;
                }
            }

            if (mDirection == Direction.Right)
            {
                Rectangle playerRect = mScene.mPlayer.getBoundingRect();
                if (playerRect.Center.X > mAABB_Head.getRect().Center.X)
                {
                    mShield.hit(1);
                    mBloodParticles.mActive = true;
                }
            }

            if (!mShield.Functioning())
            {
                
                death();
            }

            // The blood flag shows whether this call landed a hit, because update clears it every
            // frame.
            if (!mBloodParticles.mActive)
            {
                mDecalParticles.mActive = true;
                mDecalParticles.mOriginPosition.Y = hitPosition.Y;
            }
            else
            mBloodParticles.mOriginPosition.Y = hitPosition.Y;
        }
        

        /// <summary>
        /// The head box stands for the whole boss wherever Actor bounding rects are used.
        /// </summary>
        public override Rectangle getBoundingRect()
        {
            return mAABB_Head.getRect();
            
        }

        private void setTroyState(TroyState state)
        {
            mTroyState = state;
        }

        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        /// <summary>
        /// Only the Y of the particle origins follows the new position.
        /// </summary>
        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB_Head.setPosition(position);
            mAABB_Fist.setPosition(position);
            mSpriteTroy.setOrigin(mOriginPosition);

            mBloodParticles.mOriginPosition.Y = position.Y;
            mDecalParticles.mOriginPosition.Y = position.Y;
        }

        /// <summary>
        /// An inactive boss skips AI, projectiles and animation entirely. Each particle flag is
        /// cleared right after its update, so a hit keeps it on only until the next frame.
        /// </summary>
        public override void update(GameTime gameTime)
        {
            if (!mActive)
            {
                return;
            }
            processAI(gameTime);
            updateProjectiles(gameTime);

            mSpriteTroy.update(gameTime);

            mBloodParticles.update(gameTime);
            mBloodParticles.mActive = false;
            mDecalParticles.update(gameTime);
            mDecalParticles.mActive = false;
            // getT is the shield fraction the bar shows; attack() compares the same value with
            // 0.75 for rage.
            mHealthBar.setAmount(mShield.getT());
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mVisible)
            {
                mSpriteTroy.draw(spriteBatch);
                // The desk is drawn after Troy, so it covers him.
                mSpriteDesk.draw(spriteBatch);
                mBloodParticles.draw(spriteBatch);
                mDecalParticles.draw(spriteBatch);
                drawProjectiles(spriteBatch);

            }
        }

        public override void drawOverlay(SpriteBatch sb)
        {
            if (mVisible && mActive)
            {
                mHealthBar.draw(sb);
            }
        }
     

        /// <summary>
        /// Once 3 seconds have passed, attack runs every frame until the return to idle resets the
        /// timer. A wind-up chosen then waits 3 more seconds before attack runs again, and then
        /// counts down its 2 seconds before the next slam: about 5 s in all.
        /// </summary>
        private void processAI(GameTime gameTime)
        {


            mAttackDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (mAttackDelta > mIdleDuration)
            {
                

                attack(gameTime);
            }

        }

        /// <summary>
        /// One step of the state machine. Idle loads the attack clip. Attacking first loops frames
        /// 2 to 11 as a roar for mRoaringDuration, then plays 0 to 40 once, thumping on frames 21
        /// and 33. The later if blocks run in the same call, so a finished attack passes through
        /// initIdle straight back to idle.
        /// </summary>
        private void attack(GameTime gameTime)
        {

            if (mTroyState == TroyState.idle)
            {
                mSpriteTroy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.troyAttack));
                mSpriteTroy.frameMgr.play();
                mSpriteTroy.frameMgr.setRepeat(false);
                mTroyState = TroyState.attacking;
                return;
            }
            else if (mTroyState == TroyState.attacking)
            {
                // Reaching frame 2 starts the roar loop; the early return skips the finish check
                // for this frame.
                if (mSpriteTroy.frameMgr.getCurrentIndex() == 2)
                {
                    mSpriteTroy.frameMgr.setPlayRange(2, 11);
                    mSpriteTroy.frameMgr.setRepeat(true);

                    if (!roaring)
                    {
                        mScene.mAudioMgr.playAndDispose("troy_attack");
                        roaring = true;
                    }
                    return;
                } 
                else
                {
                    mRoaringPauseDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // While the roar pause lasts, mDecidedDirection is held false, so the turn is
                    // decided just after it.
                    if (mRoaringPauseDelta < mRoaringDuration)
                    {
                        mDecidedDirection = false;
                        return;
                    }

                    // Widening the range to 0..40 without repeat lets the clip run on past frame
                    // 11 to the slam frames and its end.
                    mSpriteTroy.frameMgr.setPlayRange(0, 40);
                    mSpriteTroy.frameMgr.setRepeat(false);

                    if (!mDecidedDirection)
                    {
                        mDecidedDirection = true;
                        if (mSwitch)
                        {
                            if (mDirection == Direction.Left)
                            {
                                flip(Direction.Right);
                            }
                            else
                            {
                                flip(Direction.Left);
                            }
                        }

                        mSwitch = !mSwitch;
                    }


                    int frame = mSpriteTroy.frameMgr.getCurrentIndex();
                    // Every update that sees frame 21 or 33 thumps, and the roar flag is cleared
                    // for the next slam.
                    if (frame == 21 || frame == 33)
                    {
                        roaring = false;
                        floorThumped();
                    }
                }
            }
            
            // Rage trace: with mRageCount 5, each finish replays from frame 0 and counts down 4,
            // 3, 2, 1, 0. The replay that reaches 0 clears mRaged but still plays, so a burst is
            // six slams in a row before initIdle. Replays still roar on frame 2, but because
            // mRoaringPauseDelta is not reset they skip the 0.7 s pause.
            if (mTroyState == TroyState.attacking && mSpriteTroy.frameMgr.isFinished())
            {
                if (mRaged)
                {
                    mSpriteTroy.frameMgr.setFrame(0);
                    mSpriteTroy.frameMgr.play();
                    mDecidedDirection = false;

                    mRageCount--;

                    if (mRageCount <= 0)
                    {
                        mRaged = false;
                    }
                }
                else
                {
                    mTroyState = TroyState.initIdle;
                    mRoaringPauseDelta = 0;
                }
            }

            if (mTroyState == TroyState.windUp)
            {
                // Both counters run only in this state. The wind-up ends after 2 seconds whether
                // or not a turn happened.
                mWindupCounter -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                mDirChangeCounter -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                // turn back to idle if we're winding up for long enough.
                if (mWindupCounter < 0)
                {
                    mTroyState = TroyState.idle;
                }

                // turn around towards the player
                if (mDirChangeCounter < 0)
                {
                    // Facing Left with the player's centre left of the head flips to Right, and
                    // the mirror case flips to Left. Each turn blocks the next one for 2 seconds.
                    if (mDirection == Direction.Left)
                    { 
                        Rectangle playerRect = mScene.mPlayer.getBoundingRect();
                        if (playerRect.Center.X < mAABB_Head.getRect().Center.X)
                        {
                            flip(Direction.Right);
                            mDirChangeCounter = 2;
                        }
                    }

                    if (mDirection == Direction.Right)
                    {
                        Rectangle playerRect = mScene.mPlayer.getBoundingRect();
                        if (playerRect.Center.X > mAABB_Head.getRect().Center.X)
                        {
                            flip(Direction.Left);
                            mDirChangeCounter = 2;
                        }
                    }



                }

                
            }

            // Loads the looping idle clip and restarts the attack timer. Below 75 % shield, a roll
            // above 0.4 (60 %) starts rage. Otherwise a second roll gives a 50 % chance of a
            // 2-second wind-up.
            if(mTroyState == TroyState.initIdle)
            {
                mSpriteTroy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.troyIdle));
                mSpriteTroy.frameMgr.setRepeat(true);
                mTroyState = TroyState.idle;
                mAttackDelta = 0;

                if( mShield.getT() < .75f && sRandom.NextDouble() > .4)
                {
                    mRaged = true;
                    mRageCount = 5;
                }
                else if (!mRaged && sRandom.NextDouble() > .5 )
                {
                    mWindupCounter = 2f;
                    mTroyState = TroyState.windUp;
                }
            }
        }

        

        /// <summary>
        /// A fist overlap calls the player's defaultResponse with a zero vector. The shake, both
        /// rumbles and the tiles happen whether or not the player was hit.
        /// </summary>
        private void floorThumped()
        {
            if (mAABB_Fist.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                mScene.mPlayer.defaultResponse(new Vector2());
            }

            mScene.mCamera.setShake(1f);
            mScene.mInput.addRumble(new Rumble(.5f, .5f, .5f));
            mScene.mInput.addRumble(new Rumble(1f,.5f, .5f));

            generateFallingTiles();
        }

        /// <summary>
        /// Spawns one harmless tile at a random x across the current 1280x720 camera view, at y
        /// 720.
        /// </summary>
        private void generateHarmlessTiles()
        {
            Vector2 position = new Vector2(0, 720);
            Rectangle rect = mScene.mCamera.getScreenRect(1280, 720);
            position.X = mScene.mRandomizer.Next(rect.Left, rect.Right);

            Projectile projectile = new HarmlessFallingProjectile(position, Direction.Right, mScene);
            mProjectileList.Add(projectile);
        }

        /// <summary>
        /// Outside rage, each thump drops two tiles, each small with chance 0.75 and large
        /// otherwise. Facing Right spreads them over x 3840 to 5119, any other facing over 5120 to
        /// 6399: fixed world bands, not the camera view. In rage the loops run zero times and one
        /// small tile spawns inside the current camera view. All tiles start at y 690 with
        /// Direction.Right.
        /// </summary>
        private void generateFallingTiles()
        {
            int numProjectiles = 2;
            if (mRaged)
            {
                numProjectiles = 0;
            }

            if (mDirection == Direction.Right)
            {
                
                for (int i = 0; i < numProjectiles; i++)
                {
                    Vector2 position = new Vector2(-20, 690);
                    Rectangle rect = new Rectangle(1280 * 3, 720, 1280, 720);

                    position.X = mScene.mRandomizer.Next(rect.Left, rect.Right);

                    if (mScene.mRandomizer.NextDouble() < .75)
                    {
                        Projectile projectile = new FallingProjectileSmall(position, Direction.Right, mScene);
                        mProjectileList.Add(projectile);
                    }
                    else
                    {
                        Projectile projectile = new FallingProjectileLarge(position, Direction.Right, mScene);
                        mProjectileList.Add(projectile);
                    }
                }
            }
            else
            {
                for (int i = 0; i < numProjectiles; i++)
                {
                    Vector2 position = new Vector2(-20, 690);
                    Rectangle rect = new Rectangle(1280 * 4, 720, 1280, 720);
                    position.X = mScene.mRandomizer.Next(rect.Left, rect.Right);
                
                    if (mScene.mRandomizer.NextDouble() < .75)
                    {
                        Projectile projectile = new FallingProjectileSmall(position, Direction.Right, mScene);
                        mProjectileList.Add(projectile);
                    }
                    else
                    {
                        Projectile projectile = new FallingProjectileLarge(position, Direction.Right, mScene);
                        mProjectileList.Add(projectile);
                    }
                }
            }

            if (mRaged)
            {
                Vector2 position = new Vector2(-20, 690);
                Rectangle rect = mScene.mCamera.getScreenRect(1280, 720);

                position.X = mScene.mRandomizer.Next(rect.Left, rect.Right);
                Projectile projectile = new FallingProjectileSmall(position, Direction.Right, mScene);
                mProjectileList.Add(projectile);
            }
        }

        /// <summary>
        /// The i-- after RemoveAt keeps the following element from being skipped. A dead projectile
        /// is removed before it would update.
        /// </summary>
        private void updateProjectiles(GameTime gameTime)
        {
            for (int i = 0; i < mProjectileList.Count; i++)
            {
                if (!mProjectileList[i].mAlive)
                {
                    mProjectileList.RemoveAt(i--);
                    continue;
                }

                mProjectileList[i].update(gameTime);
            }
        }

        private void drawProjectiles(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < mProjectileList.Count; i++)
            {
                mProjectileList[i].draw(spriteBatch);
            }
        }

        /// <summary>
        /// The state check makes this act once: the kill count, the music change and the new
        /// portal, finish trigger (200x200 at origin +30, +60) and exit prop are added only on the
        /// first call. The running cue is stopped before the new one is stored on the scene.
        /// </summary>
        private void death()
        {
            if (mTroyState != TroyState.Death)
            {
                mScene.mProgress.mKillCount++;
                mTroyState = TroyState.Death;
                mSpriteTroy.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.troyDeath));
                mSpriteTroy.frameMgr.setRepeat(false);
                mSpriteTroy.frameMgr.play();

                if (mScene.mCue != null)
                {
                    mScene.mCue.Stop(AudioStopOptions.AsAuthored);
                }
                mScene.mCue = mScene.mAudioMgr.playAndDispose("music_level6_a");
                mSpriteDesk.frameMgr.setFrame(1);

                mScene.mAudioMgr.playAndDispose("troy_death");

                mScene.mFriendlyList.Add(new PortalBlue(mOriginPosition, mScene));
                mScene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle((int)mOriginPosition.X + 30, (int)mOriginPosition.Y + 60, 200, 200), mScene, true));
                mScene.mPropList.Add(new LeftRightExit(new Vector2(mOriginPosition.X - 100, mOriginPosition.Y + 100), mScene, ActivateType.OnScreen));
            }
        }

        /// <summary>
        /// Keeps the sprite, both hit boxes and both particle systems facing the same way as the
        /// actor; any new facing-dependent part must be flipped here too.
        /// </summary>
        public override void flip(Direction direction)
        {
            base.flip(direction);
            mSpriteTroy.flip(direction);
            mAABB_Head.flip(direction);
            mAABB_Fist.flip(direction);
            mBloodParticles.flip(direction);
            mDecalParticles.flip(direction);
        }
    }
}
