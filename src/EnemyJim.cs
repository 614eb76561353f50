/*
 * Drives an enemy that walks back and forth near its start point, stops at intervals to throw a
 * fireball toward the player, and dies once its shield stops functioning. Each active update runs
 * the AI timer, which either patrols or attacks, then applies a fixed downward speed and moves. It
 * then resolves tile collision, hurts an overlapping player and refreshes the sprite, and
 * projectiles and blood are updated after that. Patrol and attack share mVelocity, mJimState and
 * the attack timers, and attack saves and restores the walking speed and sprite frame. Spawned
 * fireballs live in a list that keeps updating even after the enemy is deactivated.
 */
using System;
using System.Collections.Generic;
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
    class EnemyJim:Actor
    {
        AABB mAABB;
        Vector2 mVelocity = new Vector2();
        Sprite mSpriteJim = new Sprite();
        /// <summary>
        /// Used as a constant fall speed, not an acceleration: update assigns it to mVelocity.Y
        /// every frame instead of adding it.
        /// </summary>
        Vector2 mGravity = new Vector2(0.0f, 2.0f);
        /// <summary>
        /// Seconds of patrolling before the next attack; after each attack it is re-rolled as
        /// mProjectileMin plus a random value from 0 up to 1.
        /// </summary>
        float mIdleDuration = 1.0f;
        /// <summary>
        /// Seconds accumulated since the last attack ended, compared against mIdleDuration in
        /// processAI.
        /// </summary>
        float mAttackDelta;
        /// <summary>
        /// Seconds since the fireball was spawned; zero means the throw animation has not yet
        /// produced one.
        /// </summary>
        float mAttackHoldDelta;
        Random mRandomizer = new Random();
        /// <summary>
        /// Walk-animation frame and horizontal speed (with mLastVelocity) saved when an attack
        /// starts and restored when it ends.
        /// </summary>
        int mLastFrame;
        float mLastFrameX;
        float mLastVelocity;
        float mProjectileLifeTime;
        float mProjectileMin = 1.0f;
        JimState mJimState;
        bool mGrounded;
        Shield mShield;
        ParticleSystem mBloodParticles;
        Patrol mPatrol;
        // Container for the projectiles.
        List<Actor> mProjectileList = new List<Actor>();

        public EnemyJim(Vector2 position, Scene scene, float projectileLifeTime, float projectileMin, ActivateType activation)
            : base(activation, scene)
        {


            mOriginPosition = position;
            mLastFrameX = (int)position.X;

            mVelocity = new Vector2(0.0f, 0.0f);
            mDirection = Direction.Right;

            mAABB = new AABB(new Vector2(0.0f, 0.0f), 64, 290, new Vector2(112.0f, 21.0f), new Vector2(112.0f, 21.0f), mDirection);   
            mShield = new Shield(100.0f);
            mProjectileLifeTime = projectileLifeTime;
            mProjectileMin = projectileMin;

            // update to defined start position
            mAABB.setPosition(position);

            // The patrol bounds are 64 units either side of the box centre at the start position,
            // so the box must already be moved there.
            mPatrol = new Patrol(mAABB.getRect().Center.X - 64, mAABB.getRect().Center.X + 64);

            mSpriteJim.setOrigin(mOriginPosition);
            mSpriteJim.setLocalPositions(new Vector2(0.0f, 0.0f), new Vector2(0.0f, 0.0f));
            mSpriteJim.frameMgr.setRepeat(true);
            mSpriteJim.loadSpriteMap(mScene.mSpriteReg[SpriteModel.jimWalk]);


            // blood
            mBloodParticles = new Blood(mOriginPosition, new Vector2(100.0f, -57.0f), new Vector2(164.0f, -57.0f), 0.05f, 1.0f, 300.0f, scene);
        }

        /// <summary>
        /// Affects only fireballs created afterwards, since the float is passed by value into each
        /// new projectile.
        /// </summary>
        public void setProjectileLifeTime(float lifeTime)
        {
            mProjectileLifeTime = lifeTime;
        }

        // default response
        public override void defaultResponse(Vector2 hitPosition)
        {

            // Each hit takes 1.0 from a shield built with 100.0, and switches the blood on at the
            // hit's height for the next update.
            mShield.hit(1.0f);
            mBloodParticles.mActive = true;

            mBloodParticles.mOriginPosition.Y = hitPosition.Y;

            if (!mShield.Functioning())
            {
                death();
            }

        }

        // bounding rect
        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        // set the jim state
        private void setJimState(JimState state)
        {
            mJimState = state;
        }

        // set velocity
        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpriteJim.setOrigin(position);

            // Only the blood's X follows the body; its Y is set by hits and by death.
            mBloodParticles.mOriginPosition.X = position.X;
        }

        // is grounded
        bool isGrounded()
        {
            return mGrounded;
        }

        // update the AI
        public override void update(GameTime gameTime)
        {

            // continue to update any projectiles
            if (!mActive)
            {
                // Fireballs already in flight keep moving while the enemy is inactive, including
                // after its death animation has ended.
                updateProjectiles(gameTime);
                return;
            }


            // blood and death
            if (mJimState == JimState.death)
            {
                mSpriteJim.frameMgr.update(gameTime);
                // When the one-shot death animation ends, the enemy switches itself off and its
                // activation type becomes OnScreen.
                if (mSpriteJim.frameMgr.isFinished())
                {
                    mActive = false;
                    mBloodParticles.mActive = false;
                    mActivateType = ActivateType.OnScreen;
                }
            }
            
            // AI
            if (mJimState != JimState.death)
            {
                // processAI reads mGrounded from the previous update, because it is cleared and
                // recomputed below. Movement then scales speed by 200 horizontally and 100
                // vertically per second: patrol speed 0.75 gives 150 units per second, and the
                // fixed fall of 2.0 gives 200.
                processAI(gameTime);

                // add gravity
                mVelocity.Y = mGravity.Y;

                // update position
                setPosition(new Vector2(mOriginPosition.X + (mVelocity.X * 200.0f) * (float)gameTime.ElapsedGameTime.TotalSeconds,
                                        mOriginPosition.Y + (mVelocity.Y * 100.0f) * (float)gameTime.ElapsedGameTime.TotalSeconds));

                // Grounded is cleared after moving and set again only if the collision push lifts
                // the box upward.
                mGrounded = false;

                // tile response
                Vector2 distance = new Vector2(0.0f, 0.0f);
                // collision fills distance with the push-out offset; the larger axis decides
                // between a wall and a floor or ceiling, and equal magnitudes leave velocity
                // unchanged.
                if (mScene.mScreenMap.collision(mAABB, ref distance))
                {
                    setPosition(mOriginPosition + distance);
                    if (Math.Abs(distance.X) > Math.Abs(distance.Y))
                    {
                        // left / right wall
                        mVelocity.X = 0.0f;
                    }
                    else if (Math.Abs(distance.X) < Math.Abs(distance.Y))
                    {
                        // A negative Y push means the box was lifted out of the ground, so the
                        // enemy is standing.
                        if (distance.Y < 0)
                            mGrounded = true;

                        // falling / rising
                        mVelocity.Y = 0;
                    }
                }

                // player
                if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
                {

                    // Touching Jim always hurts the player. The hit position passed is empty.
                    mScene.mPlayer.defaultResponse(new Vector2());


                }

                // process states
                processStates();

                // sprite
                mSpriteJim.update(gameTime);


            }

            // update the projectiles
            updateProjectiles(gameTime);

            // update blood
            mBloodParticles.update(gameTime);
            // Blood therefore emits only during the update after a hit, since defaultResponse
            // switches it on and this line clears it.
            mBloodParticles.mActive = false;
        }

        // draw
        public override void draw(SpriteBatch spriteBatch)
        {
            // Projectiles are drawn even when the enemy itself is hidden.
            if (mVisible)
            {
                mSpriteJim.draw(spriteBatch);
                mBloodParticles.draw(spriteBatch);


            }

            // projectiles
            drawProjectiles(spriteBatch);


        }

        // attack the player
        public void attack(GameTime gameTime)
        {
      
            // The first call from idle starts the throw: the enemy faces the player, stores and
            // zeroes its walking speed, and plays the fire animation once.
            if (mJimState == JimState.idle)
            {
                mLastFrame = mSpriteJim.frameMgr.getCurrentIndex();
                mJimState = JimState.attacking;

                facePlayer();
                mLastVelocity = mVelocity.X;
                mVelocity.X = 0.0f;

                mSpriteJim.loadSpriteMap(mScene.mSpriteReg[SpriteModel.jimFire]);
                mSpriteJim.frameMgr.play();
                mSpriteJim.frameMgr.setForwardDir(true);
                mSpriteJim.frameMgr.setRepeat(false);

            }
            else if (mJimState == JimState.attacking)
            {
                // The fireball spawns on the first update after the fire animation finishes; the
                // hold timer then starts counting, so this branch spawns only once per attack.
                if (mSpriteJim.frameMgr.isFinished() && mAttackHoldDelta == 0.0f)
                {

                    createProjectile();
                    mAttackHoldDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else if (mSpriteJim.frameMgr.isFinished() && mAttackHoldDelta != 0.0f)
                {
                    mAttackHoldDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // After half a second of holding, walking resumes with the saved speed and
                    // frame and a new idle duration; for example, mProjectileMin 1.0 gives an idle
                    // of 1 to 2 seconds.
                    if (mAttackHoldDelta >= 0.5f)
                    {
                        mJimState = JimState.idle;
                        mIdleDuration = mProjectileMin + (float)mScene.mRandomizer.NextDouble();
                        mSpriteJim.frameMgr.setFrame(mLastFrame);
                        mAttackHoldDelta = 0.0f;
                        mAttackDelta = 0.0f;
                        mVelocity.X = mLastVelocity;
                    }
                }

            }

        }

        // face the player
        private void facePlayer()
        {
            Rectangle r = mScene.mPlayer.getBoundingRect();
            if (r.Center.X > getBoundingRect().Center.X)
            {
                flip(Direction.Right);
            }
            else
            {
                flip(Direction.Left);
            }

        }

        // process the AI
        private void processAI(GameTime gameTime)
        {
            // mAttackDelta keeps growing during the attack and is reset only when attack finishes,
            // so attack is called on every update until then.
            mAttackDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (mAttackDelta > mIdleDuration)
            {
                attack(gameTime);
            }
            else
            {
                patrol(gameTime);
            }
        }

        // patrol
        private void patrol(GameTime gameTime)
        {

            // Setting idle on each call keeps processStates showing the walk animation; while
            // airborne the enemy returns here without steering.
            mJimState = JimState.idle;
            
            if (!mGrounded)
                return;

            // A zero speed, at the start or after a wall stop, restarts walking rightward at 0.75.
            if (mVelocity.X == 0.0f)
            {
                mVelocity.X = 0.75f;
            }
            
            // Facing follows the player, not the walking direction.
            facePlayer();



            Rectangle rect = mAABB.getRect();
            // Speed is reversed only while moving further out of bounds, so a box already past a
            // bound does not flip back and forth every frame.
            if (rect.Left <= mPatrol.mPointLeft)
            {
                if (mVelocity.X < 0.0f)
                {
                    mVelocity.X = mVelocity.X * -1.0f;
                }
            }
            else if (mAABB.getRect().Right >= mPatrol.mPointRight)
            {
                if (mVelocity.X > 0.0f)
                {
                    mVelocity.X = mVelocity.X * -1.0f;
                }
            }




        }

        // process states
        private void processStates()
        {
            // if dying
            if (mJimState == JimState.death)
            {
                return;
            }
            

            // if idle
            if (mJimState == JimState.idle)
            {
                // Reloaded on every idle update, which also brings back the walk map after an
                // attack.
                mSpriteJim.loadSpriteMap(mScene.mSpriteReg[SpriteModel.jimWalk]);
                mSpriteJim.frameMgr.setRepeat(true);
                mSpriteJim.frameMgr.setForwardDir(true);
            }

        }

        // die
        void death()
        {
            // already dead

            if (mJimState == JimState.death)
            {
                // The guard stops hits that land during the death animation from counting the kill
                // twice or restarting the animation.
                return;
            }
            


            mScene.mProgress.mKillCount++;
            setJimState(JimState.death);
            mSpriteJim.loadSpriteMap(mScene.mSpriteReg[SpriteModel.jimDeath]);
            mSpriteJim.frameMgr.setRepeat(false);
            mSpriteJim.frameMgr.setForwardDir(true);

            mSpriteJim.frameMgr.play();
            // Moves the blood origin 50 units further down for the death.
            mBloodParticles.mOriginPosition.Y += 50.0f;

            if (mAudible)
            {
                mScene.mAudioMgr.playAndDispose("jim_death");
            }

        }

        // create projectile
        void createProjectile()
        {

            Actor p;
            // instance the projectile
            if (mDirection == Direction.Left)
            {
                // Spawn offsets put the fireball 150 units below the origin, and 200 units further
                // right when facing right.
                p = new FireBallHeight(mOriginPosition + new Vector2(0.0f, 150.0f), Direction.Left, mProjectileLifeTime, mScene);
            }
            else
            {
                p = new FireBallHeight(mOriginPosition + new Vector2(200.0f, 150.0f), Direction.Right, mProjectileLifeTime, mScene);
            }


            mProjectileList.Add(p);
            if (mAudible)
            {
                mScene.mAudioMgr.playAndDispose("jim_attack");
            }
        }

        // update the projectiles
        private void updateProjectiles(GameTime gameTime)
        {
            int I;
            for (I = 0; I < mProjectileList.Count; I++)
            {
                if (!mProjectileList[I].mAlive)
                {
                    mProjectileList.RemoveAt(I--);
                }
                else
                {
                    mProjectileList[I].update(gameTime);
                }
            }
        }

        // draw the projectiles
        private void drawProjectiles(SpriteBatch spriteBatch)
        {
            for (int I = 0; I < mProjectileList.Count; I++)
            {
                mProjectileList[I].draw(spriteBatch);
            }

        }

        // flips the character
        override public void flip(Direction direction)
        {
            // The flip is forwarded to the sprite, collision box and blood so all of them stay
            // mirrored the same way.
            base.flip(direction);
            mSpriteJim.flip(direction);
            mAABB.flip(direction);
            mBloodParticles.flip(direction);
        }

    }
}
