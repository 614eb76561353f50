/*
 * Runs the player kitty: each update reads the gamepad into action flags and applies them. It then
 * adds jump and gravity to the position, resolves collisions with the screen map, and picks
 * animations from the result. The minigun steps through Reloading, Retract, Spin, Detract and back
 * to Reloading. Retract and Detract play gun frames 0 to 8 forward or backward, and Spin loops
 * frames 9 to 12. While spinning with ammo, every update casts a horizontal ray that hits the
 * nearest enemy or marks a wall, and spends one round. Death runs an animation, then a faded
 * respawn pause, then blinking invincibility.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
  /// <summary>
  /// The two sound cues are created paused in the constructor and must stay non-null, because fire,
  /// reload and resume call them directly.
  /// </summary>
  class PlayerKitty : Actor
  {
    /// <summary>
    /// One clip is 200 rounds.
    /// </summary>
    private const float mAmmoClipCapacity = 200;
    private Random mRandomizer = new Random();
    private AABB mAABB;

    protected Vector2 mVelocity = new Vector2();
    protected Sprite mSpriteKat = new Sprite();
    protected Sprite mSpriteGun = new Sprite();
    protected Vector2 mGravity = new Vector2(0,4);


    /// <summary>
    /// The value the invincibility timer is reset to after it runs out, so every respawn gets the
    /// same 4 seconds.
    /// </summary>
    private float mInvincibleLength = 4.0f;
    private float mRayDelta = 0;
    /// <summary>
    /// Seconds into the current jump; processJump adds the elapsed time and ends the jump at 0.4,
    /// and the jump's upward push eases off as this grows.
    /// </summary>
    private float mJumpDelta = 0;
    /// <summary>
    /// Counts down in seconds only while mInvincible is set; starting at 4 together with
    /// mInvincible = true gives a freshly created kitty the same grace period as a respawn.
    /// </summary>
    private float mInvincibleDelta = 4.0f;

    private bool mInvincible = true;
    protected bool mGrounded = false;
    private bool mGroundedLastFrame = false;
    protected KittyAction mActions = new KittyAction();

    /// <summary>
    /// Decremented by one per ray cast and refilled to the clip capacity only when the Detract
    /// animation finishes.
    /// </summary>
    private float mAmmo = mAmmoClipCapacity;
    protected KittyState mKittyState;
    protected GunState mGunState;
    protected AmmoState mAmmoState;

    private int JumpCounter = 0;
    /// <summary>
    /// Set to 2 whenever a collision pushes the kitty upward, and decremented once per jump, which
    /// allows one extra jump in the air.
    /// </summary>
    private int mJumpsLeft = 0;

    protected ParticleSystem mShellParticles;
    /// <summary>
    /// Seconds left in the black-screen pause between the end of the death animation and the
    /// respawn.
    /// </summary>
    protected float mRespawningPause = 0;

    /// <summary>
    /// Resumed and paused by fire and reload instead of being recreated, so firing toggles one cue.
    /// </summary>
    private Cue mCueGunFire;
    /// <summary>
    /// Replaced by the windup, wind and winddown cues as the gun changes state; each swap stops the
    /// old cue first.
    /// </summary>
    private Cue mCueGunSpin;

    public PlayerKitty(Vector2 position, Scene scene)
      : base(scene)
    {
      mOriginPosition = position;
      mVelocity = new Vector2(0, 0);
      mAABB = new AABB(new Vector2(0, 0), 40, 160, new Vector2(45, 30), new Vector2(55, 30), Direction.Left);

      mSpriteKat.setOrigin(mOriginPosition);
      mSpriteKat.frameMgr.setRepeat(true);

      mSpriteGun.setOrigin(mOriginPosition);
      // The two gun offsets used while standing; walk, idle and stand restore this pair, while
      // crouch, jump and fall set their own.
      mSpriteGun.setLocalPositions(new Vector2(88, 65), new Vector2(-164, 65));

      mSpriteKat.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.kittyIdle));
      mSpriteGun.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.gunBurst));
      // The gun stays frozen until fire or reload chooses a play range.
      mSpriteGun.frameMgr.stop();
        
      mShellParticles = new BulletShells(mOriginPosition, new Vector2(169,0), new Vector2(-14, 0), 0, 3, mAmmoClipCapacity, mScene);

      // Each cue is started and paused at once so later code only has to Resume or Pause it.
      mCueGunFire = mScene.mAudioMgr.playAndDispose("minigun_firing");
      mCueGunFire.Pause();

      mCueGunSpin = mScene.mAudioMgr.playAndDispose("minigun_wind");
      mCueGunSpin.Pause();

      // Setting Spin at frame 9 and then calling reload puts the gun into Detract, so a new kitty
      // starts by folding its gun and ends in Reloading, the state fire expects; death uses the
      // same sequence.
      mGunState = GunState.Spin;
      mSpriteGun.frameMgr.setFrame(9);
      reload();
    }

    ~PlayerKitty()
    {
      stopCues();
    }

    /// <summary>
    /// Stops each cue at once if it is playing and drops the reference; the null checks let it run
    /// again, for example from the finalizer after an explicit call.
    /// </summary>
    public void stopCues()
    {
      if(mCueGunFire != null)
      {
        if (mCueGunFire.IsPlaying)
        {
          mCueGunFire.Stop(AudioStopOptions.Immediate);
        }
        mCueGunFire = null;
      }

      if (mCueGunSpin != null)
      {
        if (mCueGunSpin.IsPlaying)
        {
          mCueGunSpin.Stop(AudioStopOptions.Immediate);
        }
        mCueGunSpin = null;
      }
    }

    /// <summary>
    /// Only playing cues are paused, so resume can tell nothing apart beyond the gun state.
    /// </summary>
    public override void pause()
    {
      if(mCueGunFire != null && mCueGunFire.IsPlaying)
      {
        mCueGunFire.Pause();
      }
      if (mCueGunSpin != null && mCueGunSpin.IsPlaying)
      {
        mCueGunSpin.Pause();
      }
    }

    /// <summary>
    /// Only the spin cue is brought back; the fire cue waits for the next fire call, which resumes
    /// it when the gun is actually shooting.
    /// </summary>
    public override void resume()
    {
      if (mGunState == GunState.Spin)
      {
        mCueGunSpin.Resume();
      }
    }

    /// <summary>
    /// Any hit kills the kitty unless it is invincible; the hit position plays no part.
    /// </summary>
    public override void defaultResponse(Vector2 hitPosition)
    {
      if (!mInvincible)
      {
        death();
      }
    }

    public override Rectangle getBoundingRect()
    {
      return mAABB.getRect();
    }

    protected void setKittyState(KittyState state)
    {
      mKittyState = state;
    }

    public void setVelocity(float forceX, float forceY)
    {
      mVelocity.X = forceX;
      mVelocity.Y = forceY;
    }

    /// <summary>
    /// Keeps the box, both sprites and the shell emitter together; the emitter takes the gun's
    /// position after the gun sprite has moved, so shells come from where the gun now is.
    /// </summary>
    protected void setPosition(Vector2 position)
    {
      mOriginPosition = position;
      mAABB.setPosition(position);

      mSpriteKat.setOrigin(mOriginPosition);
      mSpriteGun.setOrigin(mOriginPosition);
      mShellParticles.setOrigin(mSpriteGun.getPosition());
    }

    private Boolean isGrounded()
    {
        return mGrounded;
    }

    /// <summary>
    /// The reset check sits outside the blinking branch, but when not invincible the timer stays at
    /// its full length and never drops below zero.
    /// </summary>
    private void updateInvincibility(GameTime gameTime)
    {
      if (mInvincible)
      {
        mInvincibleDelta -= (float)gameTime.ElapsedGameTime.TotalSeconds;

        // The phase changes ever faster as the timer runs down, so the blink speeds up. A
        // positive sine hides both sprites. Over 4 s, roughly 25 flickers.
        if (Math.Sin(mInvincibleDelta * (40 - mInvincibleDelta)) > 0)
        {
          mSpriteKat.setColor(Color.Transparent);
          mSpriteGun.setColor(Color.Transparent);
        }
        else
        {
          mSpriteKat.setColor(Color.White);
          mSpriteGun.setColor(Color.White);
        }
      }
      if (mInvincibleDelta < 0)
      {
        mSpriteKat.setColor(Color.White);
        mSpriteGun.setColor(Color.White);
        // Resetting to the full length here readies the timer for the next respawn.
        mInvincibleDelta = mInvincibleLength;
        mInvincible = false;
      }
    }

    /// <summary>
    /// Order matters: input sets the action flags, movement moves the box, collision pushes it back
    /// out, and processStates then reads the settled velocity and grounded flag to choose
    /// animations.
    /// </summary>
    public override void update(GameTime gameTime)
    {
        // Colour is reset to white first so that updateInvincibility can override it with the
        // blink in the same frame.
        mSpriteKat.setColor(Color.White);
        // Saved before collision clears and recomputes mGrounded, so the landing sound can detect
        // the change from air to ground.
        mGroundedLastFrame = mGrounded;
      updateInvincibility(gameTime);

      // During the pause, nothing else updates and the screen fades out. Once the timer passes
      // zero, the kitty moves to the respawn point, fades back in and turns invincible until the
      // invincibility timer runs out.
      if (mKittyState == KittyState.RespawningPause)
      {
        mRespawningPause -= (float)gameTime.ElapsedGameTime.TotalSeconds;

        if (mRespawningPause < 0)
        {
            // After the respawn this frame falls through and runs the rest of the update from the
            // respawn point.
            mOriginPosition = mScene.mProgress.getRespawnPoint();
            mKittyState = KittyState.Idle;
            mScene.mGame.fader.setTarg(0);
            mInvincible = true;
        }
        else
        {
          mScene.mGame.fader.setTarg(1);
          return;
        }
      }

      // While dying only the death animation advances; input, movement and collision are skipped.
      if (mKittyState == KittyState.Death)
      {
        mSpriteKat.frameMgr.update(gameTime);
        if (mSpriteKat.frameMgr.isFinished())
        {
            // The 1.5 second respawn pause starts only once the non-repeating death animation has
            // finished.
            mRespawningPause = 1.5f;
            mKittyState = KittyState.RespawningPause;

            mScene.mGame.fader.setAll(0, 1.0f);
        }
        return;
      }

      processInput();
      calcNewPosition(gameTime);

      // Cleared every frame and set only by an upward push from the map, so walking off a ledge
      // reads as airborne on the next check.
      mGrounded = false;
      // Check for collision twice - 2 passes needed for corners
      Vector2 mtd = new Vector2(0, 0);
      for (int i = 0; i < 2; i++)
      {
          mtd = new Vector2(0, 0);
          if (mScene.mScreenMap.collision(mAABB, ref mtd))
          {
              // The box is pushed out along the axis with the larger overlap, and ties go to X;
              // only that axis's velocity is zeroed. For example, mtd (0, -3) moves the kitty up 3
              // px, stops its fall and marks it grounded.
              if (Math.Abs(mtd.X) >= Math.Abs(mtd.Y))
              {
                  setPosition(mOriginPosition + new Vector2(mtd.X, 0));
                  mVelocity.X = 0;
              }
              else if(Math.Abs(mtd.X) <= Math.Abs(mtd.Y))
              {
                  setPosition(mOriginPosition + new Vector2(0, mtd.Y));
                  mVelocity.Y = 0;
              }
              if (mtd.Y < 0) 
              {
                  mGrounded = true;
                  // Landing restores both jumps.
                  mJumpsLeft = 2;
              }

          }
      }
      // Plays only on the frame the kitty goes from airborne to grounded.
      if (!mGroundedLastFrame && mGrounded)
      {
        mScene.mAudioMgr.playAndDispose("cat_landing");
      }


      // One ray and one round per update, so the fire rate follows the frame rate: at 60 fps a
      // 200-round clip lasts about 3.3 seconds.
      if (mGunState == GunState.Spin && mAmmoState == AmmoState.OK)
      {
        RaySceneCollisionResponse();
        mScene.mInput.addRumble(new Rumble(0.10f, 0.10f, 0.1f));
      }

      processStates();
      mSpriteKat.update(gameTime);
      mSpriteGun.update(gameTime);
      // Particles update while mActive still holds what fire set earlier in this update; clearing
      // it afterwards means shells stop on the first frame fire no longer turns it on.
      mShellParticles.update(gameTime);
      mShellParticles.mActive = false;
    }

    /// <summary>
    /// Gravity speed grows by 5 per second up to mGravity.Y (4), so falling from 0.25 reaches full
    /// speed in 0.75 s. While a jump is active the gravity speed stays at 0.25 and the jump term is
    /// added. At 60 fps the jump term is about -300 × 0.0167 = -5, so the Y velocity is about -4.75
    /// and the kitty rises about 7.9 px that frame.
    /// </summary>
    protected virtual void calcNewPosition(GameTime gameTime)
    {
      float vtdJump = processJump(gameTime);
        if(vtdJump == 0)
        {
          m_velGrav += 5 * (float)gameTime.ElapsedGameTime.TotalSeconds;
          if (m_velGrav > mGravity.Y)
          {
            m_velGrav = mGravity.Y;
          }
        }else
        {
          m_velGrav = 0.25f;
        }

      mVelocity.Y = m_velGrav + vtdJump;

      // While airborne and firing, the kitty is pushed at speed 1 opposite to its facing, which is
      // the way the ray points, so shooting in mid-air carries it backward.
      if (mGunState == GunState.Spin && !isGrounded() && mAmmoState == AmmoState.OK)
      {
        if (mDirection == Direction.Left)
        {
          mVelocity.X = 1;
        }else
        {
          mVelocity.X = -1;
        }
      }

      // X is scaled by 200 and Y by 100. For example, speed 1.5 at 60 fps moves 5
      // px per frame horizontally.
      setPosition(new Vector2(  mOriginPosition.X + mVelocity.X * 200 * (float)gameTime.ElapsedGameTime.TotalSeconds,
                                mOriginPosition.Y + mVelocity.Y * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds));
    }


    /// <summary>
    /// Nothing is drawn during the respawn pause, and the gun is hidden while the death animation
    /// plays.
    /// </summary>
    public override void draw(SpriteBatch spriteBatch)
    {
      if (mKittyState == KittyState.RespawningPause)
      {
        return;
      }

      mSpriteKat.draw(spriteBatch);
      if (mKittyState != KittyState.Death)
      {
        mSpriteGun.draw(spriteBatch);
      }
      mShellParticles.draw(spriteBatch);
    }

    /// <summary>
    /// Every part that depends on facing is flipped together so the box, sprites and shell emitter
    /// stay aligned.
    /// </summary>
    public override void flip(Direction direction)
    {
      base.flip(direction);
      mSpriteKat.flip(direction);
      mSpriteGun.flip(direction);
      mAABB.flip(direction);
      mShellParticles.flip(direction);
    }

    /// <summary>
    /// Facing turns with movement only while the gun is Reloading or Detract. While it is winding
    /// up or firing, the kitty keeps facing its target and walks backward instead.
    /// </summary>
    protected void processStates()
    {
        if((mVelocity.X < 0 && (mGunState == GunState.Reloading || mGunState == GunState.Detract)))
        {
            flip(Direction.Left);
        }
        else if((mVelocity.X > 0 && (mGunState == GunState.Reloading || mGunState == GunState.Detract)))
        {
            flip(Direction.Right);
        }

        if(mGunState == GunState.Detract)
        {
            // Detract plays frames 0 to 8 backward, but it can start while the gun is on the
            // firing frames 9 to 12; clamping to 8 puts it inside that range.
            if(mSpriteGun.frameMgr.getCurrentIndex() > 8)
            {
                mSpriteGun.frameMgr.setFrame(8);
            }
            // The wind-down sound replaces the spin sound once, on the first frame at index 8.
            if(mSpriteGun.frameMgr.getCurrentIndex() == 8 && mCueGunSpin.Name != "minigun_winddown")
            {
                mCueGunSpin.Stop(AudioStopOptions.Immediate);
                mCueGunSpin = mScene.mAudioMgr.playAndDispose("minigun_winddown");
            }
        }

        // On the ground, movement chooses walk. No movement chooses idle unless the kitty is
        // crouched, so a crouch lasts after the stick is released.
        if(mGrounded)
        {
            if(mVelocity.X != 0 && mGrounded)
            {
                setKittyState(KittyState.Walk);
                mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyWalk));
                mSpriteKat.frameMgr.setRepeat(true);

                mSpriteGun.setLocalPositions(new Vector2(88, 65), new Vector2(-164, 65));
                
                // The walk animation runs backward when the kitty moves against its facing, which
                // happens while firing.
                if(mDirection == Direction.Left && mVelocity.X > 0 || mDirection == Direction.Right && mVelocity.X < 0)
                {
                    mSpriteKat.frameMgr.setForwardDir(false);
                }else
                {
                    mSpriteKat.frameMgr.setForwardDir(true);
                }
                mAABB.resizeHeight(160, 30);
            }
            else if(mVelocity.X == 0 && mGrounded && mKittyState != KittyState.Crouch)
            {
                // Idle leaves the box at its current size; crouch and stand handle resizing.
                setKittyState(KittyState.Idle);
                mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyIdle));
                mSpriteKat.frameMgr.setRepeat(true);

                mSpriteGun.setLocalPositions(new Vector2(88, 65), new Vector2(-164, 65));
            }
        }else
        {
            // In the air, a positive Y velocity (downward) selects the fall animation. The gun
            // offsets then follow the pose of the first three fall frames, and later frames keep
            // the last offsets set.
            if(mVelocity.Y > 0 && !isGrounded())
            {
                setKittyState(KittyState.Fall);
                mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyFall));
                mSpriteKat.frameMgr.setRepeat(false);
                mSpriteKat.frameMgr.setForwardDir(true);

                switch(mSpriteKat.frameMgr.getCurrentIndex())
                {
                  case 0:
                    {
                      mSpriteGun.setLocalPositions(new Vector2(88, 70), new Vector2(-164, 70));
                      break;
                    }
                  case 1:
                    {
                      mSpriteGun.setLocalPositions(new Vector2(80, 71), new Vector2(-156, 71));
                      break;
                    }
                  case 2:
                    {
                      mSpriteGun.setLocalPositions(new Vector2(74, 72), new Vector2(-150, 72));
                      break;
                    }
                  default:
                    break;
              }

            }else if(mVelocity.Y < 0)
            {
                // A negative Y velocity means rising, which is set while processJump returns a
                // push.
                setKittyState(KittyState.Jump);
                mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyJump));
                mSpriteKat.frameMgr.setRepeat(false);
                mSpriteKat.frameMgr.setForwardDir(true);

                mSpriteGun.setLocalPositions(new Vector2(88, 70), new Vector2(-164, 70));
            }
        }

      // Ammo is refilled only when the fold-away animation has fully finished, so releasing the
      // trigger briefly does not give a free reload.
      if (mGunState == GunState.Detract)
      {
        if (mSpriteGun.frameMgr.isFinished())
        {
          mScene.mAudioMgr.playAndDispose("minigun_reload");
          mGunState = GunState.Reloading;
          mAmmo = mAmmoClipCapacity;
          mAmmoState = AmmoState.OK;
          mShellParticles.mActive = false;
        }
      }
    }

    /// <summary>
    /// Sets the action flags from the gamepad for this frame and then applies them through
    /// processActions.
    /// </summary>
    public void processInput()
    {
      if (mScene.mInput.isPressed(Buttons.A))
      {
        // Excluding the Jump state means a second jump can start only after the first has ended
        // and the kitty has switched to fall or another state.
        if (mJumpsLeft > 0 && mKittyState != KittyState.Jump)
        {
          mActions.KatJump = true;
          if (mJumpsLeft == 2)
          {
            mScene.mAudioMgr.playAndDispose("cat_jump_1");
          }
          if (mJumpsLeft == 1)
          {
            mScene.mAudioMgr.playAndDispose("cat_jump_2");
          }
        }
      }

      // Holding X fires on every frame; any frame without it requests a reload, which acts only in
      // Retract or Spin.
      if (mScene.mInput.isHeld(Buttons.X))
      {
        mActions.KatFire = true;
      }
      else
      {
        mActions.KatStopFire = true;
      }

      mActions.KatMove = true;
      processActions();
    }

    /// <summary>
    /// Flags are applied and then cleared in a fixed order: reload, fire, jump, crouch, stand, then
    /// stick movement. Because the stick is read last, a downward stick can still crouch and stop
    /// the kitty after a move in the same frame.
    /// </summary>
    protected virtual void processActions()
    {
      if (mActions.KatStopFire)
      {
        reload();
        mActions.KatStopFire = false;
      }

      if (mActions.KatFire)
      {
        fire();
        mActions.KatFire = false;
      }

      if (mActions.KatJump)
      {
        jump();
        // After the decrement, 0 means this was the second jump. Starting it at 0.1 makes it both
        // shorter (0.3 s instead of 0.4 s) and weaker, with the push starting at -290 instead of
        // -300.
        mJumpsLeft--;
        if (mJumpsLeft == 0)
        {
          mJumpDelta = 0.100f;
        }else
        {
          mJumpDelta = 0;
        }
        mActions.KatJump = false;
      }

      if (mActions.KatCrouch)
      {
        crouch();
        mActions.KatCrouch = false;
      }

      if (mActions.KatStand)
      {
        stand();
        mActions.KatStand = false;
      }

      // Stick X beyond ±0.5 sets a walking speed of ±1.5 and stands up from a crouch. Exactly 0
      // stops the kitty. Values in between leave the previous velocity unchanged.
      if (mActions.KatMove)
      {
        Vector2 dir = mScene.mInput.leftStickDir();
        if (dir.X == 0)
        {
          setVelocity(0f, 0f);
        }
        else if (dir.X > 0.5)
        {
          setVelocity(1.5f, 0f);
          stand();
        }
        else if (dir.X < -0.5)
        {
          setVelocity(-1.5f, 0f);
          stand();
        }

        // Pushing the stick down (Y below -0.75) crouches, and pushing it up past 0.25 stands. The
        // gap between them keeps small stick drift from toggling the crouch.
        if (dir.Y < -0.75)
        {
          crouch();
        }
        else if (dir.Y > 0.25)
        {
          stand();
        }
        mActions.KatMove = false;
      }
    }

    private void jump()
    {
      setKittyState(KittyState.Jump);
    }

    /// <summary>
    /// Called once per frame while X is held; each call moves the gun one step along its state
    /// machine.
    /// </summary>
    protected void fire()
    {
      // From Reloading, the wind-up starts: frames 0 to 12 play forward once.
      if (mGunState == GunState.Reloading)
      {
        mGunState = GunState.Retract;
        mSpriteGun.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gunBurst));
        mSpriteGun.frameMgr.setRepeat(false);
        mSpriteGun.frameMgr.setForwardDir(true);
        mSpriteGun.frameMgr.setPlayRange(0, 12);
        mSpriteGun.frameMgr.play();
      }

      // The windup cue is restarted while the animation is still on frame 0.
      if (mGunState == GunState.Retract && mSpriteGun.frameMgr.getCurrentIndex() == 0)
      {
        mCueGunSpin.Stop(AudioStopOptions.Immediate);
        mCueGunSpin = mScene.mAudioMgr.playAndDispose("minigun_windup");
      }

      // Once past frame 8, the gun counts as spinning and the wind cue replaces the windup cue.
      if (mGunState == GunState.Retract && mSpriteGun.frameMgr.getCurrentIndex() > 8)
      {
        mGunState = GunState.Spin;
        mCueGunSpin.Stop(AudioStopOptions.Immediate);
        mCueGunSpin = mScene.mAudioMgr.playAndDispose("minigun_wind");
      }

      if (mGunState == GunState.Spin)
      {
        // With ammo, the gun loops firing frames 9 to 12 with shells and the fire sound. Without
        // ammo it idles on frames 7 to 8, silent and without shells, until the trigger is released
        // and Detract reloads it.
        if (mAmmoState != AmmoState.Depleted && mSpriteGun.frameMgr.getCurrentIndex() > 8)
        {
          mShellParticles.mActive = true;
          mSpriteGun.frameMgr.setRepeat(true);
          mSpriteGun.frameMgr.setForwardDir(true);
          mSpriteGun.frameMgr.setPlayRange(9, 12);
          mSpriteGun.frameMgr.play();

          mCueGunFire.Resume();
        }
        else
        {
          mSpriteGun.frameMgr.setPlayRange(7, 8);
          mSpriteGun.frameMgr.play();
          mShellParticles.mActive = false;
          mCueGunFire.Pause();
        }
      }
    }

    /// <summary>
    /// Repeated hits while dying or waiting to respawn are ignored, so a life is lost only once per
    /// death.
    /// </summary>
    public void death()
    {
        if (mKittyState == KittyState.Death || mKittyState == KittyState.RespawningPause)
      {
        return;
      }

      setKittyState(KittyState.Death);
      mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyDeath));
      mSpriteKat.frameMgr.setRepeat(false);
      mSpriteKat.frameMgr.setForwardDir(true);
      mSpriteKat.frameMgr.play();

      mScene.mGame.numLives--;
      mScene.mAudioMgr.playAndDispose("Cat Meow");

      // Forcing Spin before reload makes the gun fold away even if it was mid wind-up or already
      // reloaded, matching the constructor.
      mGunState = GunState.Spin;
      mSpriteGun.frameMgr.setFrame(9);
      reload();
    }

    /// <summary>
    /// Works only from Retract or Spin, so releasing the trigger during the wind-up also folds the
    /// gun back. Frames 0 to 8 play backward, and processStates finishes the reload when they end.
    /// </summary>
    protected void reload()
    {
      if (mGunState == GunState.Retract || mGunState == GunState.Spin)
      {
        mGunState = GunState.Detract;
        mSpriteGun.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gunBurst));
        mSpriteGun.frameMgr.setRepeat(false);
        mSpriteGun.frameMgr.setForwardDir(false);
        mSpriteGun.frameMgr.setPlayRange(0, 8);
        mSpriteGun.frameMgr.play();

        mCueGunFire.Pause();
        mCueGunSpin.Pause();
      }
    }

    /// <summary>
    /// Only works on the ground; it swaps to the crouch animation, lowers the gun, shrinks the box
    /// with resizeHeight(110, 80) and stops horizontal movement.
    /// </summary>
    private void crouch()
    {
      if (mGrounded && mKittyState != KittyState.Crouch)
      {
        setKittyState(KittyState.Crouch);
        mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyCrouch));
        mSpriteKat.frameMgr.setRepeat(false);
        mSpriteKat.frameMgr.setForwardDir(true);
        mSpriteKat.frameMgr.play();

        mSpriteGun.setLocalPositions(new Vector2(60, 95), new Vector2(-136, 95));
        mAABB.resizeHeight(110, 80);
        mVelocity.X = 0;
      }
    }

    /// <summary>
    /// The reverse of crouch, restoring the standing gun offsets and box size (160, 30); it does
    /// nothing unless the kitty is grounded and crouched.
    /// </summary>
    private void stand()
    {
      if (mGrounded && mKittyState == KittyState.Crouch)
      {
        setKittyState(KittyState.Idle);
        mSpriteKat.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.kittyIdle));
        mSpriteKat.frameMgr.setRepeat(false);
        mSpriteKat.frameMgr.setForwardDir(true);
        mSpriteKat.frameMgr.play();
        mSpriteGun.setLocalPositions(new Vector2(88, 65), new Vector2(-164, 65));
        mAABB.resizeHeight(160, 30);
      }
    }

    /// <summary>
    /// Returns this frame's upward displacement while in the Jump state, and 0 otherwise. The push
    /// starts at -300 and weakens by 100 per second of jump time: for a first jump it goes from
    /// -300 to -260 over 0.4 s. It then returns 0 and resets the timer, which lets gravity take
    /// over.
    /// </summary>
    protected virtual float processJump(GameTime gameTime)
    {
      float vtd = 0;
      float jumpChange = -300f + (mJumpDelta * 100);
      if(mKittyState == KittyState.Jump)
      {
          mAABB.resizeHeight(160, 30);
          vtd = jumpChange * (float)gameTime.ElapsedGameTime.TotalSeconds;
          mJumpDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
      
          if(mJumpDelta >= 0.400)
          {
              vtd = 0;
              mJumpDelta = 0;
          }
      }
      return vtd;
    }
    /// <summary>
    /// Downward speed from gravity, capped at mGravity.Y and reset to 0.25 while a jump pushes
    /// upward.
    /// </summary>
    private float m_velGrav = 0.25f;

    /// <summary>
    /// Casts one horizontal ray from the gun muzzle: 135 px in from the gun position when facing
    /// left and 85 px when facing right, 57 px down. The ray reaches at most the edge of a 1280×720
    /// camera rectangle. The nearest enemy in front of any map hit takes the shot; otherwise a map
    /// hit gets a decal. Either way one round is spent.
    /// </summary>
    protected void RaySceneCollisionResponse()
    {

        float? mtdDistance = 0;
        float? minDistance = 0;

        Actor detectedAI = null;
        Rectangle mtd = new Rectangle();

        bool DetectedGround = false;
        bool DetectedAI = false;


        Ray TESTRAY = new Ray();

        if (mDirection == Direction.Left)
        {
            TESTRAY = new Ray(
               new Vector3(mSpriteGun.getPosition().X + 135, mSpriteGun.getPosition().Y + 57, 0),
               new Vector3(-1, 0, 0));

            // Both limits start as the distance from the muzzle to the screen edge in the firing
            // direction.
            mtdDistance = Math.Abs(TESTRAY.Position.X - mScene.mCamera.getScreenRect(1280, 720).Left);
            minDistance = Math.Abs(TESTRAY.Position.X - mScene.mCamera.getScreenRect(1280, 720).Left);
        }
        else
        {
            TESTRAY = new Ray(
               new Vector3(mSpriteGun.getPosition().X + 85, mSpriteGun.getPosition().Y + 57, 0),
               new Vector3(1, 0, 0));

            mtdDistance = mScene.mCamera.getScreenRect(1280, 720).Right - TESTRAY.Position.X;
            minDistance = mScene.mCamera.getScreenRect(1280, 720).Right - TESTRAY.Position.X;
        }

        // The map test gets mtdDistance and mtd by reference; a hit marks the ground as the
        // candidate target.
        if (mScene.mScreenMap.collision(mScene.mCamera.getScreenRect(1280, 720), TESTRAY, mDirection, ref mtd, ref mtdDistance))
        {
            DetectedAI = false;
            DetectedGround = true;
        }


        List<Actor> activeEnemyList = mScene.getActiveEnemyList();

        for (int i = 0; i < activeEnemyList.Count; i++)
        {
            Actor enemy = activeEnemyList[i];  
            Rectangle tempRect = enemy.getBoundingRect();
            // The enemy rectangle becomes a box from z -1 to 1, so the ray at z 0 can pass through
            // it.
            BoundingBox enemyBoundingBox = new BoundingBox(
            new Vector3(tempRect.Left, tempRect.Top, -1),
            new Vector3(tempRect.Right, tempRect.Bottom, 1));

          // A miss gives null, and comparisons with null are false, so missed enemies are skipped.
          float? TestDistance = TESTRAY.Intersects(enemyBoundingBox);
            // An enemy wins only if it is closer than both the best enemy so far (or the screen
            // edge) and the map limit, so enemies behind a wall are not hit.
            if (TestDistance < minDistance && TestDistance < mtdDistance)
            {
                DetectedAI = true;
                DetectedGround = false;
                detectedAI = enemy;
                minDistance = TestDistance;
            }
        }

        if (DetectedAI)
        {
            detectedAI.defaultResponse(new Vector2(0, TESTRAY.Position.Y));
        }
        else if (DetectedGround)
        {
            // The decal is placed at the map hit's X, 16 px less when facing right, at the ray's
            // height.
            if (mDirection == Direction.Right)
            {
                mScene.mTileDecal.mOriginPosition.X = mtd.X - 16;
            }
            else
            {
                mScene.mTileDecal.mOriginPosition.X = mtd.X;
            }
            mScene.mTileDecal.mOriginPosition.Y = TESTRAY.Position.Y;
            mScene.mTileDecal.mActive = true;
        }

        // When this round empties the clip, the state becomes Depleted and update stops casting
        // rays. mBulletCount still rises once for that round, as for every other round.
        mAmmo -= 1;
        if (mAmmo <= 0)
        {
            if (mAmmoState != AmmoState.Depleted)
            {
                mAmmoState = AmmoState.Depleted;
                mScene.mProgress.mBulletCount++;

            }
            return;
        }
        mScene.mProgress.mBulletCount++;
    }
  }

  /// <summary>
  /// A flying variant: no gravity, jumping or crouching, the stick moves it along both axes, and it
  /// never turns around.
  /// </summary>
  class PlayerSpaceKitty : PlayerKitty
  {
    public PlayerSpaceKitty(Vector2 position, Scene scene)
      : base(position, scene)
    {
    }

    /// <summary>
    /// Jump and gravity are not used. A zero Y velocity, from a centred stick or a collision,
    /// becomes a slow 0.5 downward drift, about 50 px per second.
    /// </summary>
    protected override void calcNewPosition(GameTime gameTime)
    {
      if (mVelocity.Y == 0)
      {
        mVelocity.Y = .5f;
      }

      setPosition(new Vector2(  mOriginPosition.X + mVelocity.X * 200 * (float)gameTime.ElapsedGameTime.TotalSeconds,
                                mOriginPosition.Y + mVelocity.Y * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds));
    }

    /// <summary>
    /// Only fire, reload and stick movement are handled. Stick up (Y above 0.5) gives -3, which
    /// moves up, and stick down gives 3. Stick values between 0 and ±0.5 keep the previous speed.
    /// </summary>
    protected override void processActions()
    {
      if (mActions.KatStopFire)
      {
        reload();
        mActions.KatStopFire = false;
      }

      if (mActions.KatFire)
      {
        fire();
        mActions.KatFire = false;
      }

      if (mActions.KatMove)
      {
        Vector2 dir = mScene.mInput.leftStickDir();
        if (dir.X == 0)
        {
          mVelocity.X = 0f;
        }
        else if (dir.X > 0.5)
        {
          mVelocity.X = 1.5f;
        }
        else if (dir.X < -0.5)
        {
          mVelocity.X = -1.5f;
        }

        if (dir.Y == 0)
        {
          mVelocity.Y = 0f;
        }
        else if (dir.Y < -0.5)
        {
          mVelocity.Y = 3f;
        }
        else if (dir.Y > 0.5)
        {
          mVelocity.Y = -3f;
        }
        mActions.KatMove = false;
      }
    }

    /// <summary>
    /// Does nothing, so the sprites, box, shell emitter and mDirection all keep their initial
    /// facing.
    /// </summary>
    public override void flip(Direction direction)
    {
      return;
    }
  }
}
