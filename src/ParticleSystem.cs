/*
 * Base for emitters that spawn, age and draw Particle objects as one actor. Each update first ages
 * every particle and removes the dead ones, then lets the subclass move the survivors through
 * updateParticles. Only after that, and only if the system is active, does it spawn new particles
 * through addParticle on a timer and up to a cap. Particles keep moving and drawing while the
 * system is inactive; only spawning stops.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lolKitty
{
    abstract class ParticleSystem : Actor
    {
        protected List<Particle> mParticleList = new List<Particle>();
        protected Random mRandomizer = new Random();
        private float mSpawnDelta = 0.0f;
        protected float mSpawnTime;
        protected float mMaxParticles;
        protected Vector2 mLeftOffset = new Vector2(0f, 0f);
        protected Vector2 mRightOffset = new Vector2(0f, 0f);

        /// <summary>
        /// Particles added per burst. The cap is checked once before the burst, so a burst can
        /// overshoot mMaxParticles by up to mNumToSpawn - 1.
        /// </summary>
        protected int mNumToSpawn = 1;


        public ParticleSystem(Scene scene)
            : base(scene)
        {
            // A new system does not spawn until mActive is set true elsewhere.
            mActive = false;
        }

        public int getTotalActiveParticles()
        {
            return mParticleList.Count();
        }

        public override void defaultResponse(Vector2 hitPosition)
        {
            throw new NotSupportedException();
        }

        public void setOrigin(Vector2 world)
        {
            mOriginPosition = world;
        }

        public void setLocalPositions(Vector2 local, Vector2 flipped)
        {
            mLeftOffset = local;
            mRightOffset = flipped;
        }

        public override Rectangle getBoundingRect()
        {
            // Throws, so a particle system must not be handed to code that asks actors for
            // collision bounds.
            throw new NotSupportedException();
        }

        public override void update(GameTime gameTime)
        {
            for (int i = 0; i < mParticleList.Count(); ++i)
            {
                mParticleList[i].update(gameTime);
                if (mParticleList[i].mAlive == false)
                {
                    // After removal the next particle shifts into index i, which is stepped back
                    // so that particle is updated this frame too.
                    mParticleList.Remove(mParticleList[i--]);
                }
            }
            updateParticles(gameTime);

            if (mActive)
            {
                mSpawnDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The strict > and the reset to 0 drop leftover time. With spawnTime 0.04 at 60
                // fps, the timer reaches 0.05 on the third frame, so a burst comes every third
                // frame.
                if (mSpawnDelta > mSpawnTime && mParticleList.Count < mMaxParticles)
                {
                    for (int i = 0; i < mNumToSpawn; i++)
                    {
                        addParticle();
                    }
                    mSpawnDelta = 0f;
                }
            }
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < mParticleList.Count(); ++i)
            {
                mParticleList[i].draw(spriteBatch);
            }
        }

        public override void flip(Direction direction)
        {
            // Only changes which offset future spawns use; particles already spawned are not
            // moved.
            mDirection = direction;
        }

        public abstract void addParticle();

        public abstract void updateParticles(GameTime gameTime);

        protected Vector2 getPosition()
        {
            // The spawn point is the origin plus mLeftOffset when facing left, and plus
            // mRightOffset otherwise.
            if (mDirection == Direction.Left)
            {
                return mLeftOffset + mOriginPosition;
            }
            else
            {
                return mRightOffset + mOriginPosition;
            }
        }
    }
}
