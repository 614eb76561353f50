/*
 * Runs a boss actor built from a body sprite, a hat sprite and four face sub-actors that move as
 * one, plus a shield whose remaining fraction drives an on-screen health bar. Each update counts
 * down a level timer and bobs a hover point up and down. It also runs a small state machine: idle
 * for sIdleLength seconds, then a randomly chosen attack for sAttackLength seconds. The charge
 * attack hands off to a horizontal dash before returning to idle. Every move goes through
 * setPosition, which shifts the faces by the same amount as the body. Each hit drains one unit of
 * shield and turns on blood particles on all four faces.
 */
#region

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace lolKitty {
  internal class EnemyJalrano : Actor {
    /// <summary>
    /// Both lengths are in seconds and are compared against the elapsed-time accumulators
    /// mAttackDelta and mIdleDelta.
    /// </summary>
    private const float sAttackLength = 2.0f;
    private const float sIdleLength = 1.5f;
    private EnemyJalranoFace mSouthFace;
    private EnemyJalranoFace mEastFace;
    private EnemyJalranoFace mNorthFace;
    private EnemyJalranoFace mWestFace;
    private JalranoState mJalranoState;
    private JalranoAttackMode mJalranoAttack;
    private AABB mAABB;
    private float mAttackDelta;
    private Vector2 mHoverPos;
    private float mIdleDelta;
    private HealthBar mHealthBar;
    private Shield mShield;
    public Vector2 mVelocity = new Vector2();
    private Sprite mSpriteBody = new Sprite();
    private Sprite mSpriteHat = new Sprite();
    private Random mRandom = new Random();
    /// <summary>
    /// +1 moves the hover point down the screen (Y grows) and -1 moves it up; update flips it at Y
    /// 30 and Y 200.
    /// </summary>
    private int mTravelDir = 1;
    /// <summary>
    /// -1 dashes left and +1 returns right; it is reset to -1 whenever a charge starts or ends.
    /// </summary>
    private int mChargeDir = -1;
    /// <summary>
    /// Seconds left before update marks the scene Complete, whatever the shield level.
    /// </summary>
    private float mCountdown = 30.0f;

    public EnemyJalrano(Vector2 position, Scene scene)
      : base(scene) {
      mOriginPosition = position;
      mVelocity = new Vector2(0.0f, 0.0f);
      // The box is 629 wide (589 + 40) by 480 tall and is moved with the body in setPosition.
      mAABB = new AABB(new Vector2(0.0f, 0.0f), 589 + 40, 480, new Vector2(0.0f, 0.0f),
        new Vector2(0.0f, 0.0f), mDirection);

      mSpriteBody.calibrateDir(Direction.Left);
      mSpriteBody.setOrigin(mOriginPosition);
      mSpriteBody.setLocalPositions(new Vector2(0.0f, 0.0f), new Vector2(0.0f, 0.0f));
      mSpriteBody.frameMgr.stop();
      mSpriteBody.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoBody));

      mSpriteHat.calibrateDir(Direction.Left);
      mSpriteHat.setOrigin(mOriginPosition);

      // The hover point only ever changes in Y, so its X stays at the spawn X, which the charge
      // dash uses as its return line.
      mHoverPos = position;

      mSpriteHat.setLocalPositions(new Vector2(350.0f, -100.0f), new Vector2(0.0f, 0.0f));
      mSpriteHat.frameMgr.setRepeat(true);
      mSpriteHat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoHat));

      // Face positions are fixed offsets from the body origin; setPosition keeps these offsets by
      // moving each face by the body's displacement.
      mSouthFace = new SouthFace(mOriginPosition + new Vector2(219.0f, 343.0f), scene, this);
      mEastFace = new EastFace(mOriginPosition + new Vector2(278.0f, 73.0f), scene, this);
      mNorthFace = new NorthFace(mOriginPosition + new Vector2(40.0f, 10.0f), scene, this);
      mWestFace = new WestFace(mOriginPosition + new Vector2(8.0f, 150.0f), scene, this);

      // Moving to the current origin is a zero shift, so the faces stay put while the sprites and
      // AABB are synced to the spawn point.
      setPosition(mOriginPosition);

      mHealthBar = new HealthBar("image\\christEMPTY_1024x120", "image\\jalranoHbarFULL_1024x120",
        scene.mGame, new Vector2(100.0f, 565.0f), 1.0f, 870.4f, 102.0f);
      // Each hit removes 1 energy, so 5000 hits empty the shield.
      mShield = new Shield(5000.0f);
    }

    public override void defaultResponse(Vector2 hitPosition) {
      mShield.hit(1);

      mWestFace.mBloodParticles.mActive = true;
      mEastFace.mBloodParticles.mActive = true;
      mNorthFace.mBloodParticles.mActive = true;
      mSouthFace.mBloodParticles.mActive = true;
    }

    public override Rectangle getBoundingRect() {
      return mAABB.getRect();
    }

    private void setPosition(Vector2 position) {
      // Each face's new spot is its offset from the old body origin plus the new position. For
      // example, North spawns at origin + (40, 10), so moving the body to P puts it at P + (40,
      // 10). This relies on each face's mOriginPosition following its current position.
      mNorthFace.setPosition(mNorthFace.mOriginPosition - mOriginPosition + position);
      mSouthFace.setPosition(mSouthFace.mOriginPosition - mOriginPosition + position);
      mEastFace.setPosition(mEastFace.mOriginPosition - mOriginPosition + position);
      mWestFace.setPosition(mWestFace.mOriginPosition - mOriginPosition + position);
      // The origin is updated only after all four faces, because their offsets are measured
      // against the old value.
      mOriginPosition = position;
      mSpriteBody.setOrigin(mOriginPosition);
      mSpriteHat.setOrigin(mOriginPosition);
      mAABB.setPosition(mOriginPosition);
    }

    public override void update(GameTime gameTime) {
      if (!mActive)
        return;
      // The timer runs in every state. Once it is below zero, the scene is set to Complete on
      // every later update.
      mCountdown -= (float) gameTime.ElapsedGameTime.TotalSeconds;

      if (mCountdown < 0)
        mScene.mState = SceneState.Complete;

      // The bar gets the remaining fraction, e.g. 4000 of 5000 energy gives 0.8.
      mHealthBar.setAmount(mShield.getT());

      mSpriteHat.update(gameTime);

      mSouthFace.update(gameTime);
      mEastFace.update(gameTime);
      mNorthFace.update(gameTime);
      mWestFace.update(gameTime);

      // The hover Y bounces between 30 and 200 at 45 px per second, so a full sweep of 170 px
      // takes about 3.8 seconds.
      if (mHoverPos.Y < 30)
        mTravelDir = 1;

      if (mHoverPos.Y > 200)
        mTravelDir = -1;

      mHoverPos += new Vector2(0, mTravelDir * 45 * (float) gameTime.ElapsedGameTime.TotalSeconds);

      // While idle, the body follows the hover point. After 1.5 seconds it picks an attack, clears
      // the attack timer and switches state, but it still snaps to the hover point on that frame.
      if (mJalranoState == JalranoState.idle) {
        mIdleDelta += (float) gameTime.ElapsedGameTime.TotalSeconds;
        if (mIdleDelta > sIdleLength) {
          // Next(0, MAX) yields 0 to 7, one value per attack mode.
          mJalranoAttack = (JalranoAttackMode) mRandom.Next(0, (int)JalranoAttackMode.MAX);
          mAttackDelta = 0.0f;
          mJalranoState = JalranoState.attack;
        }

        setPosition(mHoverPos);
        return;
      }

      if (mJalranoState == JalranoState.attack) {
        // Clearing the idle timer here lets the next idle phase count a fresh 1.5 seconds.
        mIdleDelta = 0.0f;
        mAttackDelta += (float) gameTime.ElapsedGameTime.TotalSeconds;

        if (mJalranoAttack == JalranoAttackMode.charge) {
          // The wind-up shakes the body around the hover point with an amplitude of 4 ×
          // mAttackDelta, so it grows to about 8 px at the 2-second mark. Then the state becomes
          // charge, heading left.
          setPosition(mHoverPos + new Vector2(
            (float) (Math.Sin(mAttackDelta*3)*4.0f*mAttackDelta),
            (float) (Math.Cos(mAttackDelta*8)*4.0f*mAttackDelta)));

          if (mAttackDelta > sAttackLength) {
            mJalranoState = JalranoState.charge;
            mChargeDir = -1;
          }
        }
        else {
          // The chosen faces get setAttacking on every frame of the 2-second window. Any mode
          // value without a branch here just hovers until the window ends.
          if (mJalranoAttack == JalranoAttackMode.fireA) {
            mNorthFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.fireB) {
            mWestFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.fireC) {
            mSouthFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.fireD) {
            mEastFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.topAndBottom) {
            mSouthFace.setAttacking();
            mNorthFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.topHalf) {
            mWestFace.setAttacking();
            mNorthFace.setAttacking();
          }
          else if (mJalranoAttack == JalranoAttackMode.bottomHalf) {
            mWestFace.setAttacking();
            mSouthFace.setAttacking();
          }

          if (mAttackDelta > sAttackLength) {
            mJalranoState = JalranoState.idle;
          }
          setPosition(mHoverPos);
          return;
        }
      }
      else if (mJalranoState == JalranoState.charge) {
        // If the body is right of the hover X, it is first pulled back onto that line.
        if (mOriginPosition.X > mHoverPos.X)
          setPosition(new Vector2(mHoverPos.X, mOriginPosition.Y));

        // The dash moves at 400 px per second in mChargeDir with Y pinned to the hover Y. For
        // example, from hover X 800 it travels 440 px left to X 360 in about 1.1 seconds, then the
        // same distance back.
        setPosition(new Vector2(mOriginPosition.X + mChargeDir*(400)*(float) gameTime.ElapsedGameTime.TotalSeconds,
          mHoverPos.Y));

        // Passing left of X 360 reverses the dash.
        if (mOriginPosition.X < 360)
          mChargeDir = 1;

        // Crossing back past the hover X ends the charge: the body snaps onto the hover line and
        // returns to idle, ready for the next dash to head left.
        if (mOriginPosition.X > mHoverPos.X) {
          setPosition(new Vector2(mHoverPos.X, mOriginPosition.Y));
          mJalranoState = JalranoState.idle;
          mChargeDir = -1;
        }
      }
    }

    public override void draw(SpriteBatch spritebatch) {
      if (!mVisible) return;
      // Draw order puts the hat behind the body and the faces on top of both.
      mSpriteHat.draw(spritebatch);
      mSpriteBody.draw(spritebatch);
      mSouthFace.draw(spritebatch);
      mWestFace.draw(spritebatch);
      mNorthFace.draw(spritebatch);
      mEastFace.draw(spritebatch);
    }

    public override void drawOverlay(SpriteBatch sb) {
      // The health bar is drawn only while the boss is both visible and active.
      if (mVisible && mActive) {
        mHealthBar.draw(sb);
      }
    }
  }
}
