/*
 * Spawns spinning shell sprites that are thrown upward with a little sideways scatter and then
 * fall under constant gravity. The base ParticleSystem decides when addParticle runs and removes
 * expired particles, so updateParticles here only integrates motion for the particles still alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class BulletShells : ParticleSystem
    {
        //Particle
        private Texture2D mTexture;
        private float mLifeTime;

        /// <summary>
        /// Launch speed, downward acceleration and sideways spread, in units per second (per second
        /// squared for mGrav).
        /// </summary>
        float mUp = 120f;
        float mGrav = 150f;
        float mRand = 25f;

        public BulletShells(Vector2 position, Vector2 leftOffset, Vector2 rightOffset, float spawnTime, float lifeTime, float maxParticles, Scene scene)
            : base(scene)
        {
            // These base-class fields drive spawn timing, the particle cap and the
            // direction-dependent spawn point in getPosition.
            mSpawnTime = spawnTime;
            mMaxParticles = maxParticles;
            mOriginPosition = position;
            mTexture = scene.mContent.Load<Texture2D>("image/Shell_17x4");
            mLifeTime = lifeTime;
            mLeftOffset = leftOffset;
            mRightOffset = rightOffset;
        }

        //Implements ParticleSystem Abstract Methods
        public override void addParticle()
        {
            Particle particle = new Particle(mTexture, mLifeTime);
            // The spawn point is the direction-dependent position from getPosition plus a fixed
            // offset.
            particle.mPosition = getPosition() + new Vector2(25f, 65f);
            particle.mAngle = (float)(mRandomizer.NextDouble() * 1.0f) - 0.5f;
            particle.mAngleVel = (float)(mRandomizer.NextDouble() * 5.0f) - 2.5f;
            particle.mScale = new Vector2(1f, 1f);
            // X speed falls in [-12.5, 12.5) and Y speed in (-180, -120], where negative Y is
            // upward on screen. A shell launched at -150 with mGrav 150 peaks after 1 s, 75 units
            // above where it started.
            particle.mVelocity = new Vector2((((float)mRandomizer.NextDouble() - 0.5f) * mRand), -mUp +((float)(mRandomizer.NextDouble() * -mUp * 0.5)));
            
            if (mDirection == Direction.Left)
            {
                particle.mVelocity = new Vector2((((float)mRandomizer.NextDouble() - 0.5f) * mRand), -mUp + ((float)(mRandomizer.NextDouble() * -mUp * 0.5)));
            }
            else
            {
                particle.mVelocity = new Vector2((((float)mRandomizer.NextDouble() - 0.5f) * mRand), -mUp + ((float)(mRandomizer.NextDouble() * -mUp * 0.5)));
            }

            mParticleList.Add(particle);
        }

        public override void updateParticles(GameTime gameTime)
        {
            for (int i = 0; i < mParticleList.Count; ++i)
            {
                // Velocity is updated before position, so gravity already affects this frame's
                // move.
                mParticleList[i].mVelocity += new Vector2(0f, mGrav * (float)gameTime.ElapsedGameTime.TotalSeconds);
                mParticleList[i].mPosition += mParticleList[i].mVelocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Spin speed is fixed per shell, in radians per second within [-2.5, 2.5).
                mParticleList[i].mAngle += mParticleList[i].mAngleVel * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }
    }
}
