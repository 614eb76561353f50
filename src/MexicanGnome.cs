/*
 * Stationary hazard that hurts the player only while in its attacking phase. attack() starts a
 * forward animation from idle, and updateAttack steps through initAttack, attacking, initIdle and
 * back to idle, holding the attack for mPauseDuration seconds and then playing the animation in
 * reverse. Hits have no effect, and the hitbox and sprite follow setPosition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class MexicanGnome : Actor
    {
        AABB mAABB;

        public float mPauseDuration { get; set;}
        private MexicanGnomeState mMexicanGnomeState;
        private float mPauseDelta;

        Sprite mSpriteMexicanGnome = new Sprite();

        public MexicanGnome(Vector2 position, Scene scene) : base(scene) //base holds default behaviour for spawning
        {
            mOriginPosition = position;
            // 40 by 120 hitbox at offset (20, 8), the same for either facing.
            mAABB = new AABB(new Vector2(0, 0), 40, 120, new Vector2(20, 8), new Vector2(20, 8), mDirection);
            mPauseDuration = 0.5f;
            mSpriteMexicanGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.mexicanGnome));
            mSpriteMexicanGnome.setOrigin(mOriginPosition);
            // Non-repeating and stopped, so the sprite rests on its current frame until attack()
            // plays it.
            mSpriteMexicanGnome.frameMgr.setRepeat(false);
            mSpriteMexicanGnome.frameMgr.stop();
            setPosition(mOriginPosition);
        }

        #region processAI
        private void processAI(GameTime gameTime)
        {
        }
        #endregion processAI

        public void attack(GameTime gameTime)
        {
            // Calls outside idle are ignored, which lets a caller repeat attack() every frame
            // without restarting the cycle.
            if (mMexicanGnomeState == MexicanGnomeState.idle)
            {
                mSpriteMexicanGnome.frameMgr.setForwardDir(true);
                mSpriteMexicanGnome.frameMgr.play();
                mMexicanGnomeState = MexicanGnomeState.initAttack;          
            }
        }

        private void updateAttack(GameTime gameTime)
        {
            if (mMexicanGnomeState == MexicanGnomeState.initAttack)
            {
                if (mSpriteMexicanGnome.frameMgr.isFinished())
                {
                    mMexicanGnomeState = MexicanGnomeState.attacking;
                }
            }

            // Runs in the same call as the initAttack check, so the hold timer starts on the frame
            // the forward animation finishes; with mPauseDuration 0.5 at 60 updates per second the
            // hold lasts about 30 frames.
            if (mMexicanGnomeState == MexicanGnomeState.attacking)
            {
                mPauseDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (mPauseDelta > mPauseDuration)
                {
                    mMexicanGnomeState = MexicanGnomeState.initIdle;
                    mSpriteMexicanGnome.frameMgr.setForwardDir(false);
                    mSpriteMexicanGnome.frameMgr.play();
                    mPauseDelta = 0f;
                    // Returning leaves the initIdle finish check for a later update, after the
                    // reverse play has begun.
                    return;
                }
            }

            if (mMexicanGnomeState == MexicanGnomeState.initIdle)
            {
                if (mSpriteMexicanGnome.frameMgr.isFinished())
                {
                    mMexicanGnomeState = MexicanGnomeState.idle;
                }
            }

        }

        public bool isIdle()
        {
            // MexicanGnomeList reads this to decide whether a new wave may start.
            return mMexicanGnomeState == MexicanGnomeState.idle;
        }

        public override void update(GameTime gameTime)
        {
           if (!mActive) return;

           processAI(gameTime);

           // Damage is checked before updateAttack, so it uses the state left by the previous
           // update.
           if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()) && mMexicanGnomeState == MexicanGnomeState.attacking)
            {
                mScene.mPlayer.defaultResponse(Vector2.Zero);
            }

           updateAttack(gameTime);
           mSpriteMexicanGnome.update(gameTime); 
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mVisible)
            {
                mSpriteMexicanGnome.draw(spriteBatch);
            }
        }

        public override void defaultResponse(Vector2 hitPosition)
        {

        }

        public override Rectangle getBoundingRect()
        {
            return mAABB.getRect();
        }

        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;
            mAABB.setPosition(position);
            mSpriteMexicanGnome.setOrigin(mOriginPosition);
        }
    }
}
