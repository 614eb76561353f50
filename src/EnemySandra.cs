/*
 * Enemy actor that lands under constant gravity, resolves its box against the scene's screen map
 * and then fights the player in one of three behaviours. Each active update runs processAI to set
 * horizontal velocity, moves the box, pushes it out of map collisions, hurts the player on
 * contact, picks the walk or idle animation and advances the sprite. Attacks are an
 * animation-driven state machine that fires bursts of WebBallRandom projectiles held in a private
 * list, which this class updates and draws. Hits drain a Shield; when it stops functioning the
 * death animation plays once and the actor deactivates.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace lolKitty
{
    class EnemySandra : Actor
     {

        private EnemySandraBehaviour mBehaviour;
        private Vector2 mVelocity = new Vector2();
        private AABB mAABB;
        private float mDecisionDelta;
        private bool mGrounded;

        private System.Random mRandomizer = new System.Random();
        private SandraState mSandraState;

        private Sprite mSpriteSandra = new Sprite();

        private Vector2 mGravity = new Vector2(0, 2);

        private Shield mShield;

        /// <summary>
        /// Projectiles stay here until their mAlive turns false; they are only updated while this
        /// enemy is active, but drawn regardless of mVisible.
        /// </summary>
        private List<Actor> mProjectileList = new List<Actor>();

        private ParticleSystem mBloodParticles;


        private float mPatrolDuration = 1;
        private float mIdleDuration = 2;
        private float mPatrolDelta;
        private float mAttackDelta;
        private float mPauseAnimationDelta;
        private int mProjectileCounter = 0;
        /// <summary>
        /// Starts true so processAI does nothing until the first upward push from the floor clears
        /// it; nothing sets it back.
        /// </summary>
        private bool falling = true;

        /// <summary>
        /// Walk-map frame saved when an attack starts and restored when it ends.
        /// </summary>
        int mLastFrame = 0;
        private float mRushDelta;

        public EnemySandra(Vector2 position, 
                            Scene scene,
                            ActivateType activation,
                            EnemySandraBehaviour behaviour) : base(activation, scene)
        {
            mOriginPosition = position;
            mVelocity = new Vector2(0, 0);
            mDirection = Direction.Left;

            mAABB = new AABB(new Vector2(0, 0), 90, 320, new Vector2(112, 39), new Vector2(90, 39), mDirection);

            mShield = new Shield(400);

            mSpriteSandra.calibrateDir(Direction.Left);
            mSpriteSandra.setOrigin(mOriginPosition);
            mSpriteSandra.setLocalPositions(new Vector2(0, 0), new Vector2(-64, 0));
            mSpriteSandra.frameMgr.setRepeat(true);

            mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraWalk));

            // The blood emitter follows the enemy's X in setPosition and takes its Y from each
            // hit.
            mBloodParticles = new Blood(mOriginPosition,
                 new Vector2(100, -57),
                 new Vector2(100, -57),
                  .05f,
                1f,
                300f,
                mScene);


            mBehaviour = behaviour;
        }


        public override void defaultResponse(Vector2 hitPosition)
        {
            // Each hit passes 1 to the shield; the check that follows lets the hit that empties it
            // start the death animation in the same call.
            mShield.hit(1f);
            // Turned back off at the end of update, so blood is emitted on the update that follows
            // a hit.
            mBloodParticles.mActive = true;

            mBloodParticles.mOriginPosition.Y = hitPosition.Y;

            if (mShield.Functioning() == false)
                death();
        }

         
        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void setSandraState(SandraState state)
        {
            mSandraState = state;
        }
   
        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        /// <summary>
        /// Keeps origin, collision box, sprite and blood X together; every move goes through here
        /// so the box and the drawing stay aligned.
        /// </summary>
        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpriteSandra.setOrigin(mOriginPosition);
            mBloodParticles.mOriginPosition.X = position.X;
        }

        private bool isGrounded()
        {
            return mGrounded;
        }

        public override void update(GameTime gameTime)
        {
            if (mActive == false)
                return;


            // During death only the frame manager advances; when the non-repeating death animation
            // ends, the actor and its blood go inactive and activation switches to OnScreen.
            if (mSandraState == SandraState.death)
            {
                mSpriteSandra.frameMgr.update(gameTime);

                if (mSpriteSandra.frameMgr.isFinished())
                {
                    mActive = false;
                    mBloodParticles.mActive = false;
                    mActivateType = ActivateType.OnScreen;
                }
            }

            if (mSandraState != SandraState.death)
            {

                // PREDICT
                processAI(gameTime);

                // Vertical speed is reset to the gravity constant every frame, so the fall rate is
                // constant, not accelerating. Horizontal speed scales by 200 and vertical by 100
                // per second: at 60 updates a second, velocity 1.5 moves 5 units and gravity about
                // 3.3 units per frame.
                mVelocity.Y = mGravity.Y;
                setPosition(new Vector2(mOriginPosition.X + (mVelocity.X * 200 * (float)gameTime.ElapsedGameTime.TotalSeconds), 
                                         mOriginPosition.Y + (mVelocity.Y * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds)));

                // Cleared before collision so grounding reflects only this frame's contact.
                mGrounded = false;

                // RESPOND
                Vector2 vMTV = new Vector2(0,0); //MTV
                // Two passes: after the first push the box is tested again, so an overlap left
                // after the first MTV, such as floor and wall at once, is also resolved.
                for (int i = 0; i < 2; i++)
                {
                    if (mScene.mScreenMap.collision(mAABB, ref vMTV))
                    {
                        
                        setPosition(mOriginPosition + vMTV);

                        // A mostly horizontal push means the enemy ran into a wall, which switches
                        // any behaviour, sentinal included, to rush; a mostly vertical push with
                        // negative Y lifts it onto ground.
                        if (Math.Abs(vMTV.X) > Math.Abs(vMTV.Y))
                            mBehaviour = EnemySandraBehaviour.rush;

                        else if (Math.Abs(vMTV.X) < Math.Abs(vMTV.Y) && vMTV.Y < 0)
                        {
                            //verticle  collison
                            mGrounded = true;
                            falling = false;
                        }
                    }
                }


                    // Touching the player calls its hit response on every frame of overlap, with a
                    // zero hit position.
                    if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
                        mScene.mPlayer.defaultResponse(new Vector2());


                processStates();
                mSpriteSandra.update(gameTime);   // ANIMATE


            }
            // Projectiles and blood keep updating during death, so shots already fired finish
            // their flight.
            updateProjectiles(gameTime);
            mBloodParticles.update(gameTime);
            mBloodParticles.mActive = false;
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mVisible == true)
            {
                mSpriteSandra.draw(spriteBatch);
                mBloodParticles.draw(spriteBatch);
            }

            drawProjectiles(spriteBatch);
        }

        private void processAI(GameTime gameTime)
        {
            if (falling)
                return;

            // Sentinal never moves itself: once mIdleDuration (2 s) has accumulated it calls
            // attack every frame until attack resets mAttackDelta at the end of a burst.
            if (mBehaviour == EnemySandraBehaviour.sentinal)
            {
                mAttackDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (mAttackDelta > mIdleDuration)
                    attack(gameTime);

                return;
            }
            else if (mBehaviour == EnemySandraBehaviour.trackKitty)
            {
                // trackKitty attacks on the same timer but keeps its distance between attacks.
                mAttackDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (mAttackDelta > mIdleDuration)
                    attack(gameTime);
                else
                    trackPlayer();
            }
            else if (mBehaviour == EnemySandraBehaviour.rush)
            {
                rush(gameTime);
            }
        }

        private void trackPlayer()
        {
            facePlayer();
            int playerX,enemyX,distance;
            playerX = mScene.mPlayer.getBoundingRect().Center.X;
            enemyX = getBoundingRect().Center.X;
            distance = Math.Abs(playerX - enemyX);

            // Approach when farther than 500, retreat when between 33 and 399, otherwise keep the
            // current speed. Example: player centre 1000, enemy 400 gives distance 600, so speed
            // 1.5 toward the player; player at 700 gives 300, so 1.5 away.
            if (playerX > enemyX)
            {
                if (distance>500)
                {
                    mVelocity.X = 1.5f;
                }
                else if ( distance <400 && distance >32)
                {
                    mVelocity.X = -1.5f;
                }
            }
            else
            {
               if (distance>500)
                {
                    mVelocity.X = -1.5f;
                }
                else if ( distance <400 && distance > 32)
                {
                    mVelocity.X = 1.5f;
                }
            }
        }

        private void rush(GameTime gameTime)
        {
            //keep attacking for a little bit of time
            mRushDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // After one second of rushing the enemy stops and returns to trackKitty; resetting the
            // timer gives the next rush a full second again.
            if (mRushDelta > 1)
            {
                mVelocity.X = 0;
                mBehaviour = EnemySandraBehaviour.trackKitty;
                mRushDelta = 0;
            }

            else if(mVelocity.X != 3 && mVelocity.X != -3)
            { 
                // Sets the speed to 3 against the current sign: negative becomes 3, zero or
                // positive becomes -3, reversing at twice the tracking speed. Once the speed is 3
                // or -3 it is left alone.
                if (mVelocity.X < 0)
                    mVelocity.X = 3;
                else
                 mVelocity.X = -3;

           }

            
        }

        private void attack(GameTime gameTime)
        {

            // Entry step: saves the walk frame, plays the fire map once forward, faces the player
            // and stops; later calls go through the attacking branch.
            if (mSandraState == SandraState.idle ||
                 mSandraState == SandraState.walk)
            {
                mLastFrame = mSpriteSandra.frameMgr.getCurrentIndex();
                mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraFire));
                mSpriteSandra.frameMgr.play();
                mSpriteSandra.frameMgr.setRepeat(false);

                mSandraState = SandraState.attacking;

                facePlayer();

                mVelocity.X = 0;

                if (mAudible )
                    mScene.mAudioMgr.playAndDispose("sandra_attack");
            }
            else if (mSandraState == SandraState.attacking)
            {
                // Finished on the last frame means the forward play is done; finished anywhere
                // else means the reversed play has ended.
                if (mSpriteSandra.frameMgr.isFinished())
                {
                    if (mSpriteSandra.frameMgr.getCurrentIndex() == mSpriteSandra.frameMgr.getLastFrameIndex())
                    {
                        mPauseAnimationDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                        // Add a little pause between shots
                        if (mPauseAnimationDelta > .2)
                        {
                            // One shot per 0.2 s while held on the last frame, so five shots take
                            // a little over a second; the same call that fires the fifth reverses
                            // the animation and resets the counters.
                            if (mProjectileCounter < 5)
                            {
                                createProjectile();
                                mProjectileCounter++;
                            }
                            
                            mPauseAnimationDelta = 0;
                        }

                        if (mProjectileCounter >= 5)
                        {
                            mSpriteSandra.frameMgr.reverseDir();
                            mSpriteSandra.frameMgr.play();
                            mProjectileCounter = 0;
                            mPauseAnimationDelta = 0;
                        }
                    }
                    else
                    {
                        // Restores the walk map at the saved frame, stopped, and goes idle;
                        // zeroing mAttackDelta restarts the wait before the next burst.
                        mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraWalk));
                        mSpriteSandra.frameMgr.setFrame(mLastFrame);
                        mSpriteSandra.frameMgr.stop();
                        mSpriteSandra.frameMgr.setForwardDir(true);
                        mSandraState = SandraState.idle;
                        mAttackDelta = 0;
                    }
                }
            }
                
        }

        private void facePlayer()
        {
            Rectangle playerBox = mScene.mPlayer.getBoundingRect();
            Rectangle enemyBox = getBoundingRect();

            if (playerBox.Center.X > enemyBox.Center.X)
                flip(Direction.Right);
            else
                flip(Direction.Left);
        }


        /// <summary>
        /// Sprite, collision box and blood emitter flip with the facing so the box and effects stay
        /// on the drawn side.
        /// </summary>
        public override void flip(Direction direction)
        {
            base.flip(direction);
            mSpriteSandra.flip(direction);
            mAABB.flip(direction);
            mBloodParticles.flip(direction);
        }

        private void processStates()
        {
            // Death keeps its animation. Otherwise walk or idle is chosen only when grounded and
            // not attacking, so the fire animation is never replaced mid-attack and an airborne
            // enemy keeps whatever it shows.
            if (mSandraState == SandraState.death)
                return;

            // If we're grounded
            if (mGrounded)
            {
                // and have a velocity
                if (mVelocity.X != 0 && mGrounded && mSandraState != SandraState.attacking)
                {
                    mSandraState = SandraState.walk;
                    mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraWalk));
                    mSpriteSandra.frameMgr.setRepeat(true);
                    mSpriteSandra.frameMgr.setForwardDir(true);
                    mSpriteSandra.frameMgr.play();
                }

                // and have zero velocity
                if (mVelocity.X == 0 && mGrounded && mSandraState != SandraState.attacking)
                {
                    mSandraState = SandraState.idle;
                    mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraWalk));
                    mSpriteSandra.frameMgr.setFrame(0);
                    mSpriteSandra.frameMgr.stop();
                }
            }
        }

           private void death()
        {

            // The state guard means hits after death add no extra kill or death sound.
            if (mSandraState != SandraState.death)
            {
                mScene.mProgress.mKillCount += 1;                    // record kill
                setSandraState(SandraState.death);
                mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraDeath));
                mSpriteSandra.frameMgr.setRepeat(false);
                mSpriteSandra.frameMgr.setForwardDir(true);
                mSpriteSandra.frameMgr.play();
                mSpriteSandra.flip();

                mBloodParticles.mOriginPosition.Y += 50;

                mScene.mAudioMgr.playAndDispose("sandra_death");
            }
        }

          public void fire()
           {
              if (mSandraState != SandraState.Shooting)
               {
                   mSandraState = SandraState.Shooting;
                     mSpriteSandra.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.sandraFire));
                     mSpriteSandra.frameMgr.setRepeat(false);
                    mSpriteSandra.frameMgr.setForwardDir(true);
                      mSpriteSandra.frameMgr.play();
            }
        }


          void createProjectile()
          {
              Actor proj;
              bool firingHigh = false;

              // Screen Y grows downward, so a player origin with a smaller Y than the enemy's is
              // higher and the shot is fired high.
              if (mScene.mPlayer.mOriginPosition.Y < mOriginPosition.Y)
              {
                  firingHigh = true;
              }


              // The spawn point depends on facing: offset 0 to the left, 268 to the right, 150
              // down in both cases.
              if (mDirection == Direction.Left)
              {
                  proj = new WebBallRandom(mOriginPosition + new Vector2(0, 150), Direction.Left, firingHigh, mScene);
              }
              else
              {
                  proj = new WebBallRandom(mOriginPosition + new Vector2(268, 150), Direction.Right, firingHigh, mScene);
              }

              mProjectileList.Add(proj);

          }


          private void updateProjectiles(GameTime gameTime)
          {
              for (int i = 0; i < mProjectileList.Count; i++)
              {
                  if (mProjectileList[i].mAlive == false)
                  {
                      // The index steps back after removal, so the element that moved into index i
                      // is still updated this frame.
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

    }
}
