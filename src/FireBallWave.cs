/*
 * A projectile that moves sideways at a fixed speed and bobs up and down along a cubed cosine
 * wave, then bursts after four seconds. The base Projectile calls calculatePosition each frame to
 * set the velocity, and calls purge once the lifetime runs out; purge swaps in the burst
 * animation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace lolKitty
{
    class FireBallWave : Projectile
    {
        private float m_timer = 0f;
        private int m_flip = 1;
        
        public FireBallWave(Vector2 position, Direction direction, Scene scene): base(position,direction,scene)
        {   
            mLifeTime = 4f;
            // actor attributes
            mAABB = new AABB(new Vector2(0, 0), 79, 79, new Vector2(0, 0), new Vector2(0, 0), mDirection);
            mSpriteProjectile.calibrateDir(Direction.Right);
            mSpriteProjectile.setOrigin(mOriginPosition);
            mSpriteProjectile.setLocalPositions(new Vector2(0,0), new Vector2(0,0));
            mSpriteProjectile.frameMgr.setRepeat(true);
            mSpriteProjectile.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jimBall));

            // Half of the fireballs start their wave in the opposite vertical direction, picked
            // once per instance from the scene's shared random generator.
            if (mScene.mRandomizer.NextDouble() > .5)
            {
                m_flip = -1;
            }

            m_timer = 0f;
        }
        
        public override void calculatePosition(GameTime gameTime)
        {
            m_timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (mDirection == Direction.Right)
            {
                mSpriteProjectile.flip(Direction.Right);
                // Cubing the cosine keeps its sign but flattens the curve near zero. With a period
                // of 2π/3 (about 2.1 s), the 4 s lifetime gives roughly two swings. At m_timer 0,
                // Y is 8 × m_flip, which the base class scales to 800 px/s.
                mVelocity.Y = (float)(Math.Pow(Math.Cos(m_timer * 3f), 3) * 8) * m_flip;
                mVelocity.X = 2.5f;
                
            }
            else
            {
                mSpriteProjectile.flip(Direction.Left);
                mVelocity.Y = (float)(Math.Pow(Math.Cos(m_timer * 3f), 3) * 8) * m_flip;
                mVelocity.X = -2.5f;
                
            }
        }

        public override void purge()
        {
            // The state check makes repeated calls harmless, since the base update keeps calling
            // purge every frame after the lifetime is exceeded.
            if (mProjectileState != ProjectileState.purge)
            {
                mProjectileState = ProjectileState.purge;
                mSpriteProjectile.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jimBallBurst));
                mSpriteProjectile.frameMgr.setRepeat(false);
                mSpriteProjectile.frameMgr.play();
                if (mDirection == Direction.Left)
                {
                    mSpriteProjectile.flip(Direction.Left);
                }
                else
                {
                    mSpriteProjectile.flip(Direction.Right);
                }
            }
        }
    }
}
