/*
 * Base class for projectiles: it moves a sprite and bounding box by a per-frame velocity, times
 * out after a lifetime, and hurts the player on overlap. Subclasses supply calculatePosition to
 * set mVelocity and purge to start a burst. update then plays that animation out with the
 * projectile harmless, and deactivates it when the animation finishes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    abstract class Projectile : Actor
    {
        protected Sprite mSpriteProjectile = new Sprite();
        protected Vector2 mVelocity = new Vector2(0.0f, 0.0f);
        protected AABB mAABB;
        protected Vector2 mGravity = new Vector2(0f, 2f);
        protected ProjectileState mProjectileState;
        public float mLifeTime;
        protected bool mHarmless;
        float mLifeDelta;
        protected Boolean mSoundTriggered;

        public Projectile(Vector2 position, Direction direction, Scene scene): base(scene)
        {
            mOriginPosition = position;
            mVelocity = new Vector2(0.0f, 0.0f);
            mDirection = direction;
            mLifeDelta = 0f;
        }
        public override void defaultResponse(Vector2 hitPosition)
        {
            return;
        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpriteProjectile.setOrigin(mOriginPosition);
        }

        public override void update(GameTime gameTime)
        {
            if (mProjectileState == ProjectileState.purge)
            {
                mHarmless = true;
                mSpriteProjectile.frameMgr.update(gameTime);
                if (mSpriteProjectile.frameMgr.isFinished())
                {
                    mActive = false;
                    mAlive = false;
                }

            }

            calculatePosition(gameTime);
            // Velocity is scaled per second by 200 on X and 100 on Y, so X = 2.5 at 1/60 s moves
            // about 8.3 px per frame. The position keeps advancing while purging.
            setPosition(new Vector2(mOriginPosition.X + mVelocity.X*200 * (float)gameTime.ElapsedGameTime.TotalSeconds, mOriginPosition.Y + mVelocity.Y*100 * (float)gameTime.ElapsedGameTime.TotalSeconds));
            
            // do something when life time is up
            if (mLifeTime > 0)
            {
                // A lifetime of zero or less disables the time-out. Once the lifetime is exceeded,
                // purge is called again every frame, so subclasses must ignore repeat calls.
                mLifeDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (mLifeDelta > mLifeTime)
                {
                    purge();
                }
            }
            
            // check collision with player
            if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()) && !mHarmless)
            {
                // The player's response runs on every frame of overlap, not just the first, until
                // the projectile turns harmless.
                mScene.mPlayer.defaultResponse(new Vector2(0,0));
            }
            mSpriteProjectile.update(gameTime);
        }
        public override void draw(SpriteBatch spritebatch)
        {
            if (mVisible )
            {
                mSpriteProjectile.draw(spritebatch);
            }
        }
        public abstract void calculatePosition(GameTime gameTime);

        public abstract void purge();
    }
}
