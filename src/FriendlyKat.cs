/*
 * Base for collectible secret cats. A subclass supplies calculatePosition, and each update the
 * base moves the cat, collects it on overlap with the player's bounding rectangle, and advances
 * its animation. Once an idle period runs out, it shows a glitch effect for 0.2 seconds: a random
 * slice of a glitch texture, resampled every 0.01 seconds, drawn in place of the sprite.
 * Afterwards the sprite flips and a new idle period of 0 to 3 whole seconds is chosen. Collection
 * happens once: it records a found secret, plays a sound and deactivates the cat.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty {

  abstract class FriendlyKat : Actor {
    protected Vector2 mVelocity = new Vector2();
    private bool mCollected;
    private float mIdleDelta;
    private float mGlitchDelta;
    private float mSampleDelta;
    /// <summary>
    /// Starts at 0, so the first glitch begins on the first active update.
    /// </summary>
    private float mIdleDuration;
    private Texture2D mGlitchTexture;
    private Rectangle mSourceRect;
    private Rectangle mDestinationRect;
    public Sprite mSpriteKat = new Sprite();
    /// <summary>
    /// The base constructor leaves this null; each subclass must create it before update or
    /// setPosition runs.
    /// </summary>
    protected AABB mAABB;
    private KatState mKatState;
    private float mSampleDuration = 0.01f;
    private float mGlitchDuration = 0.2f;

    public abstract void calculatePosition(GameTime gameTime);

    public FriendlyKat(Vector2 position, Scene scene)
      : base(scene) {
      mOriginPosition = position;
      mGlitchTexture = mScene.mContent.Load<Texture2D>("image/Glitch_2048x192");
    }

    public override void defaultResponse(Vector2 hitPosition) {}

    public override Rectangle getBoundingRect() {
      return mAABB.getRect();
    }

    private void setKatState(KatState state) {
      mKatState = state;
    }

    public void setVelocity(float forceX, float forceY) {
      mVelocity.X = forceX;
      mVelocity.Y = forceY;
    }

    protected void setPosition(Vector2 position) {
      mOriginPosition = position;
      mAABB.setPosition(position);
      mSpriteKat.setOrigin(mOriginPosition);
    }

    public override void update(GameTime gameTime) {
      if (!mActive)
        return;

      calculatePosition(gameTime);

      if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect())) {
        collected();
      }

      processStates();

      mSpriteKat.update(gameTime);

      mIdleDelta += (float) gameTime.ElapsedGameTime.TotalSeconds;
      if (mIdleDelta > mIdleDuration) {
        if (mKatState != KatState.glitched) {
          mKatState = KatState.glitched;
        }

        // The target rectangle is the sprite position plus the sprite map's offset for the current
        // flip, sized as map width and height divided by the sprite scale.
        mDestinationRect = new Rectangle(
          (int) mSpriteKat.getPosition().X + (int) mSpriteKat.getSpriteMap().getPosition(mSpriteKat.getFX()).X,
          (int) mSpriteKat.getPosition().Y + (int) mSpriteKat.getSpriteMap().getPosition(mSpriteKat.getFX()).Y,
          (int) (mSpriteKat.getSpriteMap().getWidth()/mSpriteKat.getScale().X),
          (int) (mSpriteKat.getSpriteMap().getHeight()/mSpriteKat.getScale().Y));
        mSampleDelta += (float) gameTime.ElapsedGameTime.TotalSeconds;
        if (mSampleDelta > mSampleDuration) {
          // A random origin and a random width and height, each within 0–2047 by 0–191.
          mSourceRect = new Rectangle(mScene.mRandomizer.Next(0, 2048), mScene.mRandomizer.Next(0, 192),
            mScene.mRandomizer.Next(0, 2048), mScene.mRandomizer.Next(0, 192));
          mSampleDelta = 0.0f;
        }

        mGlitchDelta += (float) gameTime.ElapsedGameTime.TotalSeconds;
        if (mGlitchDelta > mGlitchDuration) {
          mKatState = KatState.idle;
          mGlitchDelta = 0;
          mIdleDelta = 0;
          // Next(0, 4) yields 0 to 3. A 0 starts the next glitch on the following frame.
          mIdleDuration = mScene.mRandomizer.Next(0, 4);

          mSpriteKat.flip();
        }
      }
    }

    public override void draw(SpriteBatch spriteBatch) {
      if (!mVisible) return;
      if (mKatState == KatState.glitched) {
        // While glitched, the glitch slice replaces the sprite, using the sprite's color and flip.
        spriteBatch.Draw(mGlitchTexture, mDestinationRect, mSourceRect, mSpriteKat.getColor(),
          0, new Vector2(), mSpriteKat.getFX(), 0);
      }
      else
        mSpriteKat.draw(spriteBatch);
    }

    private void processStates() {
    }

    public void collected() {
      // The flag makes collection run once even if overlap continues.
      if (!mCollected) {
        mCollected = true;
        mSpriteKat.frameMgr.pause();
        mScene.mProgress.foundSecret();
        mScene.mAudioMgr.playAndDispose("secretcat_pickup");

        // Turning inactive makes update return at once, so the cat no longer moves, glitches or
        // collides.
        mActive = false;
      }
    }
  }
}
