/*
 * A one-time pickup: while uncollected it tests its 32x30 box against the player each update, and
 * on the first overlap it marks itself collected, raises the scene's found count and plays a
 * sound. After that its sprite plays a single non-repeating animation, drawn only in the collected
 * state. Once that animation finishes, the actor clears mAlive, which stops Collectables from
 * drawing it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class Collect : Actor
    {
        public bool mCollected;
        private AABB mAABB;
        public Sprite mSprite;

        public Collect(Vector2 position, Scene scene) : base(scene)
        {
            mSprite = new Sprite();
            mSprite.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.collectPickup));
            // The animation is stopped and non-repeating, so it waits until collection and then
            // plays exactly once; processStates is what starts it.
            mSprite.frameMgr.setRepeat(false);
            mSprite.frameMgr.stop();
            mSprite.setOrigin(position);
            mSprite.frameMgr.setFPS(12);
            mOriginPosition = position;
            mAABB = new AABB(new Vector2(position.X, position.Y), 32, 30, new Vector2(), new Vector2(), Direction.Left);
        }

        public override void defaultResponse(Vector2 hitPosition)
        {
        }

        public void collected()
        {
            mCollected = true;
            mScene.mProgress.foundCollectable();
            mScene.mAudioMgr.playAndDispose("collectable_pickup");
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mCollected == true)
            {
                mSprite.draw(spriteBatch);
            }
        }

        public override void update(GameTime gameTime)
        {
            if (mCollected == false)
            {
                // The mCollected guard makes collected() run once, so the count and sound are not
                // repeated while the player stays inside the box.
                if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()) == true)
                {
                    collected();
                }
            }

            processStates();
            mSprite.update(gameTime);
        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void processStates()
        {
            if (mCollected && !mSprite.frameMgr.isFinished())
            {
                mSprite.frameMgr.play();
            }
            else if (mCollected && mSprite.frameMgr.isFinished())
            {
                mAlive = false;
            }
        }
    }
}
