/*
 * An extra-life icon that drifts in a small circle and gives the player one life on contact. Each
 * update first moves it through calculatePosition, which shifts both mOriginPosition and the box.
 * It then tests the box against the player. collect clears mActive and mVisible, so later updates
 * and draws return at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace lolKitty
{
    class FriendlyExtraLife : Actor
    {
        private Texture2D mIcon;
        private AABB mAABB;
        private Vector2 mVelocity = new Vector2();
        private Vector2 mGravity = new Vector2(0, 2f);
        private bool mGrounded;
        private ExtraLifeState mExtraLife;
        private float m_timer;

        public FriendlyExtraLife(Vector2 position, Scene scene) : base(scene)
        {
            mIcon = mScene.mContent.Load<Texture2D>("image/Lives_64x64");
            mOriginPosition = position;
            mVelocity = new Vector2(0, 0);
            mDirection = Direction.Left;
            // The box starts at (0,0); the first update's setPosition moves it to the drifting
            // position.
            mAABB = new AABB(new Vector2(0, 0), 64, 64, new Vector2(0, 0), new Vector2(0, 0), mDirection);
        }

        public override void defaultResponse(Vector2 hitPosition)
        {
        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void setExtraLife(ExtraLifeState state)
        {
            mExtraLife = state;
        }

        public void setVelocity(float forceX, float forceY)
        {
            mVelocity.X = forceX;
            mVelocity.Y = forceY;
        }

        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
        }

        private bool isGrounded()
        {
            return mGrounded;
        }

        public override void update(GameTime gameTime)
        {
            if (!mActive) { return; }

            calculatePosition(gameTime);

            if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                collect();
            }
        }

        public void calculatePosition(GameTime gameTime)
        {
            m_timer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Velocity is (sin 5t, cos 5t), and each frame adds velocity times 100 times the frame
            // time to the current origin. Over time x therefore follows about -20cos 5t and y
            // about 20sin 5t: a circle of roughly 20 px radius centred 20 px right of the start,
            // one lap about every 1.26 s. Pow with exponent 1 leaves the value unchanged.
            mVelocity.X = (float)(Math.Pow(Math.Sin(m_timer * 5.0f), 1) * 1.0f);
            mVelocity.Y = (float)(Math.Pow(Math.Cos(m_timer * 5.0f), 1) * 1.0f);
            setPosition(new Vector2(mOriginPosition.X + mVelocity.X * 100.0f * (float)gameTime.ElapsedGameTime.TotalSeconds,
                mOriginPosition.Y + mVelocity.Y * 100.0f * (float)gameTime.ElapsedGameTime.TotalSeconds));
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (!mVisible) { return; }
            spriteBatch.Draw(mIcon, mAABB.getRect(), Color.White);
        }

        public void collect()
        {
            // The state check makes collection one-shot, so staying in contact cannot add a second
            // life.
            if (mExtraLife != ExtraLifeState.collected)
            {
                mExtraLife = ExtraLifeState.collected;
                mScene.mGame.numLives++;
                mAlive = false;
                mVisible = false;
                mActive = false;
                mScene.mAudioMgr.playAndDispose("extralife_pickup");
            }
        }
    }
}
