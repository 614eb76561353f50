/*
 * Base for the boss heads that fire volleys: each subclass constructor supplies the head sprite,
 * hit box, volley size and shot spacing, and overrides createProjectile to shape each shot.
 * setAttacking starts a volley; update then plays the head animation once, waits for its last
 * frame, and fires one shot per pause interval until the volley size is reached, after which the
 * head stops and goes idle. Hits on a head are passed to the owning EnemyJalrano, and each head
 * keeps, updates and draws its own projectiles.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    abstract class EnemyJalranoFace :Actor
    {
        protected Sprite mSpriteHead;
        protected AABB mAABB;

        Vector2 mVelocity = new Vector2(0,0);

        JalranoHeadState mHeadState = JalranoHeadState.idle;
        protected float mIdleDelta;
        protected float mIdleDuration = 5;
        protected float mAttackPauseDelta;
        protected float mAttackPauseDuration = 0.1f;
        protected int mProjectileCounter;
        protected float mMaxProjectiles = 10;

        Shield mShield;

        protected List<Projectile> mProjectileList;

        public ParticleSystem mBloodParticles;

        bool mIsAttacking;

        EnemyJalrano mJalrano;


        public EnemyJalranoFace(Vector2 position, Scene scene, EnemyJalrano jalrano) : base(scene)
        {
            mJalrano = jalrano;

            mOriginPosition = position;
            mDirection = Direction.Left;

            // Placeholder hit box that a subclass constructor may replace.
            mAABB = new AABB(new Vector2(0,0), 100, 100, new Vector2(0,0), new Vector2(0,0), mDirection);

            mShield = new Shield(1.0f);




            mBloodParticles = new Blood(mOriginPosition,
                    new Vector2(0,0), new Vector2(0,0), 0.05f, 1, 200, scene);

            mProjectileList = new List<Projectile>();
        }

        /// <summary>
        /// Hits are forwarded to the owning boss rather than to this head's own shield.
        /// </summary>
        public override void defaultResponse(Vector2 hitPosition)
        {
            mJalrano.defaultResponse(hitPosition);
        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }


        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        /// <summary>
        /// Keeps the hit box, the sprite and the blood emitter aligned on one position.
        /// </summary>
        public void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpriteHead.setOrigin(position);
            mBloodParticles.setOrigin(position);
        }

        public override void update(GameTime gameTime)
        {
            if(!mActive) { return; }

            // Re-applying the stored position each frame carries through any change written
            // straight to mOriginPosition.
            setPosition(mOriginPosition);

            // -----------------AI
            processAI(gameTime);

            // -------------------COLLSIONS

            if(mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                mScene.mPlayer.defaultResponse(new Vector2(0,0));
            }

            // -----------------------------
            updateProjectiles(gameTime);

            // ---------------------------------
            mSpriteHead.update(gameTime);
            mBloodParticles.update(gameTime);
            // Blood emits only on the update after something sets it active.
            mBloodParticles.mActive = false;
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if(mVisible)
            {
                mSpriteHead.draw(spriteBatch);
                mBloodParticles.draw(spriteBatch);

                // -------------------
                drawProjectiles(spriteBatch);
            }
        }

        void processAI(GameTime gameTime)
        {
            if(mIsAttacking)
            {
                attack(gameTime);
            }
        }


        public void setAttacking()
        {
            mIsAttacking = true;
        }

        public abstract void createProjectile(float burstFraction);

        protected bool mRoaring;

        /// <summary>
        /// Called every frame while attacking. The first call only starts the non-repeating head
        /// animation and returns, so no shot fires on that frame.
        /// </summary>
        void attack(GameTime gameTime)
        {
            if(mHeadState != JalranoHeadState.attacking)
            {
                mSpriteHead.frameMgr.play(); // unpauses
                mSpriteHead.frameMgr.setRepeat(false);
                mHeadState = JalranoHeadState.attacking;

                // Cleared at the start of each volley so createProjectile plays its sound only for
                // the first shot.
                mRoaring = false;

                return;
            }

            if(mHeadState == JalranoHeadState.attacking
                    && mSpriteHead.frameMgr.isFinished()
                    && mSpriteHead.frameMgr.getCurrentIndex() == mSpriteHead.frameMgr.getLastFrameIndex())
            {
                // Pause time builds up each frame; each time it passes the duration, one shot
                // fires and it restarts at 0, so six shots at 0.1 s spacing take roughly 0.6 s
                // after the animation ends.
                mAttackPauseDelta +=(float) gameTime.ElapsedGameTime.TotalSeconds;
                if(mAttackPauseDelta > mAttackPauseDuration)
                {
                    if(mProjectileCounter < mMaxProjectiles)
                    {
                        // burstFraction runs from 0 up to just under 1, e.g. 0, 0.2 … 0.8 with 5 shots.
                        createProjectile(mProjectileCounter/mMaxProjectiles);
                        mProjectileCounter ++;

                        mRoaring = true;

                    }

                    mAttackPauseDelta = 0;
                }

                // Ending the volley resets the counter, stops the sprite and clears mIsAttacking,
                // so the next setAttacking goes through the start step again.
                if(mProjectileCounter >= mMaxProjectiles)
                {
                    mProjectileCounter = 0;
                    mSpriteHead.frameMgr.stop();
                    mHeadState = JalranoHeadState.idle;
                    mIsAttacking = false;
                }
            }
        }

        void updateProjectiles(GameTime gameTime)
        {
            // The index steps back after a removal, so the next projectile is still updated.
            for(int i = 0; i < mProjectileList.Count; i++)
            {
                if(!mProjectileList[i].mAlive)
                {
                    mProjectileList.RemoveAt(i--);
                }
                else
                {
                    mProjectileList[i].update(gameTime);
                }
            }
        }

        void drawProjectiles(SpriteBatch spriteBatch)
        {
            for(int i = 0; i < mProjectileList.Count; i++)
            {
                mProjectileList[i].draw(spriteBatch); 
            }
        }

        void death()
        {

        }

        /// <summary>
        /// Mirrors the sprite, the hit box and the blood emitter along with the actor itself.
        /// </summary>
        public override void flip (Direction direction)
        {

            base.flip(direction);
            mSpriteHead.flip(direction);
            mAABB.flip(direction);
            mBloodParticles.flip(direction);
        }
    }



}
