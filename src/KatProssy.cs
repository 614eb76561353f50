/*
 * Secret cat using the katProssy sprite map, looping at 2 frames per second. Its velocity starts
 * at zero, so it stays still until setVelocity is called; then X advances 200 px and Y 100 px per
 * second per unit.
 */
using Microsoft.Xna.Framework;

namespace lolKitty {
  class KatProssy : FriendlyKat {
    public KatProssy(Vector2 position, Scene scene)
      : base(position, scene) {
      mVelocity = new Vector2(0, 0);
      mDirection = Direction.Left;

      // A 100 × 100 collision box with a local offset of (0, 43).
      mAABB = new AABB(new Vector2(0, 0), 100, 100, new Vector2(0, 43), new Vector2(0, 43), mDirection);
      mSpriteKat.setOrigin(mOriginPosition);
      mSpriteKat.setLocalPositions(new Vector2(0, 0), new Vector2(0, 0));

      mSpriteKat.frameMgr.setRepeat(true);
      mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.katProssy));
      mSpriteKat.frameMgr.setFPS(2);
    }

    public override void calculatePosition(GameTime gameTime) {
      setPosition(new Vector2(mOriginPosition.X + mVelocity.X*200*(float) gameTime.ElapsedGameTime.TotalSeconds,
        mOriginPosition.Y + mVelocity.Y*100*(float) gameTime.ElapsedGameTime.TotalSeconds));
    }
  }
}
