/*
 * Lavender smoke particle system: addParticle places a particle near the system position with a
 * random spin angle and an upward-only velocity, and updateParticles drifts each particle without
 * gravity, turns it slightly and fades it out near the end of its life.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class Smoke : ParticleSystem
    {
        Texture2D mTexture;
        float mLifeTime;
        float mStartSize = 40.0f;

        public Smoke(Vector2 position, Vector2 leftOffset, Vector2 rightOffset, float spawnTime, float lifeTime, float maxParticles, Scene scene)
            : base(scene)
        {
            mSpawnTime = spawnTime;
            mMaxParticles = maxParticles;
            mOriginPosition = position;
            mTexture = scene.mContent.Load<Texture2D>("image/smoke2");
            mLifeTime = lifeTime;
            mLeftOffset = leftOffset;
            mRightOffset = rightOffset;
            mNumToSpawn = 8;
        }

        public override void addParticle()
        {
            Particle particle = new Particle(mTexture, mLifeTime);
            // Same (25, 65) anchor as the blood system, jittered up to ±20 pixels on each axis by
            // mStartSize 40.
            particle.mPosition = getPosition() + new Vector2(25, 65) + new Vector2((float)(mRandomizer.NextDouble() - 0.5) * mStartSize, (float)(mRandomizer.NextDouble() - 0.5) * mStartSize);
            particle.mAngle    = mRandomizer.Next(0, 360);
            particle.mScale    = new Vector2(0.5f, 0.5f);
            // Vertical speed is between 0 and 150 pixels per second upward; there is no horizontal
            // motion.
            particle.mVelocity = new Vector2(0, (float)mRandomizer.NextDouble() * -150.0f);
            particle.mColor = Color.Lavender;
            mParticleList.Add(particle);
        }

        public override void updateParticles(GameTime gameTime)
        {
            for (int particleIndex = 0; particleIndex < mParticleList.Count; particleIndex++)
            {
                mParticleList[particleIndex].mPosition += mParticleList[particleIndex].mVelocity * (float)(gameTime.ElapsedGameTime.TotalSeconds);
                // Rotation grows by 0.01 per update call, not scaled by elapsed time.
                mParticleList[particleIndex].mAngle += 0.01f;

                #region changeColour due to age
                {
                    // we want particle to go more and more transparent as it ages
                    float newAlpha = MathHelper.Clamp(255.0f * (mParticleList[particleIndex].mLifeTime - mParticleList[particleIndex].mLifeDelta), 0, 255);
                    // Alpha stays 255 while mLifeTime minus mLifeDelta is at least 1, then drops
                    // linearly: a difference of 0.5 gives 127, and 0 or less gives 0.
                    mParticleList[particleIndex].mColor.A = (byte)newAlpha;
                }
                #endregion changeColour    
            }
        }
    }
}
