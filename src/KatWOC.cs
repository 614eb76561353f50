/*
 * A FriendlyKat variant that shows its own sprite model at 3 frames per second. Its movement rule
 * scales velocity by 200 pixels per second on X and 100 on Y.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace lolKitty
{
    class KatWOC : FriendlyKat
    {
        public  KatWOC(Vector2 position, Scene scene)
            : base(position, scene)
        {
            // Velocity is zeroed here, so movement needs something else to set it. The box offset
            // is the same for both facings.
            mVelocity = new Vector2(0, 0);
            mDirection = Direction.Left;
            mAABB = new AABB(new Vector2(0, 0), 100, 100, new Vector2(0, 43), new Vector2(0, 43), mDirection);

            mSpriteKat.setOrigin(mOriginPosition);
            mSpriteKat.setLocalPositions(new Vector2(0, 0), new Vector2(0, 0));
            mSpriteKat.frameMgr.setRepeat(true);
            mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.katWOC));
            mSpriteKat.frameMgr.setFPS(3);
        }

        public override void calculatePosition(GameTime gameTime)
        {
            // Example: velocity (-1, 0) for a 1/30 s frame moves the origin about 6.67 pixels
            // toward negative X.
            setPosition(new Vector2(mOriginPosition.X + mVelocity.X * 200 * (float)gameTime.ElapsedGameTime.TotalSeconds,
                                    mOriginPosition.Y + mVelocity.Y * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds));
        }
    }
}
