/*
 * Red blood-splash particle system built on ParticleSystem: the constructor fills the inherited
 * spawn settings and loads the texture, addParticle creates one particle near the system position
 * with a random velocity, and updateParticles moves every live particle and pulls it downward each
 * frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class Blood : ParticleSystem
    {
        Texture2D mTexture;
        float mLifeTime;
        float mSpeed = 60.0f;
        float mGrav  = 100.0f;
        float mStartSize = 30.0f;

        
        public Blood(Vector2 position, Vector2 leftOffset, Vector2 rightOffset, float spawnTime, float lifeTime, float maxParticles, Scene scene)
            : base(scene)
        {
            mSpawnTime = spawnTime;
            mMaxParticles = maxParticles;
            mOriginPosition = position;
            mTexture = scene.mContent.Load<Texture2D>("image/blood_10x10");
            mLifeTime = lifeTime;
            mLeftOffset = leftOffset;
            mRightOffset = rightOffset;
            mNumToSpawn = 20;
        }

        public override void addParticle()
        {
            Particle particle = new Particle(mTexture, mLifeTime);
            particle.mColor = Color.Red;
            // Starts at a fixed (25, 65) offset from getPosition(), jittered by up to half of
            // mStartSize on each axis, so within ±15 pixels.
            particle.mPosition = getPosition() + new Vector2(25, 65) + new Vector2((float)(mRandomizer.NextDouble() - 0.5) * mStartSize, (float)(mRandomizer.NextDouble() - 0.5) * mStartSize);
            particle.mAngle = mRandomizer.Next(190, 300);
            particle.mScale = new Vector2(1.4f, 1.4f);
            // Each velocity component is uniform in ±mSpeed/2, so ±30 pixels per second.
            particle.mVelocity = new Vector2((float)(mRandomizer.NextDouble() - 0.5) * mSpeed, (float)(mRandomizer.NextDouble() - 0.5) * mSpeed);
            mParticleList.Add(particle);
        }

        public override void updateParticles(GameTime gameTime)
        {
            for (int i = 0; i < mParticleList.Count; i++)
            {
                // Position advances with the velocity before gravity is added, so the first step
                // uses the spawn velocity; positive Y is downward, so mGrav makes particles fall
                // at 100 pixels per second squared.
                mParticleList[i].mPosition += mParticleList[i].mVelocity * (float)(gameTime.ElapsedGameTime.TotalSeconds);    
                mParticleList[i].mVelocity += new Vector2(0.0f, mGrav * (float)(gameTime.ElapsedGameTime.TotalSeconds));  
            }
        }
    }
}
