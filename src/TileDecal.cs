/*
 * Decal particle system that bursts two particles per spawn from a fixed point offset from the
 * system position, each with a random velocity, then moves them under gravity each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class TileDecal : ParticleSystem
    {
        Texture2D mTexture;
        float mLifeTime;
        float mSpeed = 70.0f;
        float mGrav = 80.0f;
        
        public TileDecal(Vector2 position, Vector2 leftOffset, Vector2 rightOffset, float spawnTime, float lifeTime, float maxParticles, Scene scene)
            : base(scene)
        {
            mSpawnTime = spawnTime;
            mMaxParticles = maxParticles;
            mOriginPosition = position;
            mTexture = scene.mContent.Load<Texture2D>("image/decal");
            mLifeTime = lifeTime;
            mLeftOffset = leftOffset;
            mRightOffset = rightOffset;
            mNumToSpawn = 2;
        }

        public override void addParticle()
        {
            Particle particle = new Particle(mTexture, mLifeTime);
            // No position jitter is added, and colour and scale are not set here.
            particle.mPosition = getPosition() + new Vector2(25, 65);
            particle.mAngle = mRandomizer.Next(190, 300);
            // Each velocity component is uniform in ±35 pixels per second.
            particle.mVelocity = new Vector2((float)(mRandomizer.NextDouble() - 0.5) * mSpeed, (float)(mRandomizer.NextDouble() - 0.5) * mSpeed);
            mParticleList.Add(particle);
        }

        public override void updateParticles(GameTime gameTime)
        {
            for (int i = 0; i < mParticleList.Count; i++)
            {
                mParticleList[i].mPosition += mParticleList[i].mVelocity * (float)(gameTime.ElapsedGameTime.TotalSeconds);
                // Gravity adds 80 pixels per second to the downward speed every second, applied
                // after the position step.
                mParticleList[i].mVelocity += new Vector2(0.0f, mGrav * (float)(gameTime.ElapsedGameTime.TotalSeconds));
            }
        }
    }
}
