using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
#region EnemyIntern

/// <summary>
/// Enemy that stands, marches, patrols or rushes the player, bleeds and loses shield when hit and
/// plays a death animation. Given a lifetime it melts when the lifetime runs out, which lets a Pat
/// keep a pool of them and spit them out again.
/// </summary>
class EnemyIntern : Actor
{
    //Enemy sprite model
    Sprite mSpriteIntern = new Sprite();

    AABB mAABB;
    Shield mShield;

    bool mGrounded;
    bool mFalling = true;
    Vector2 mGravity = new Vector2(0, 5);
    Vector2 mVelocity = new Vector2();
    float mLifeTime;
    InternState mInternState;

    ParticleSystem mBloodParticles;

    EnemyInternBehaviour mBehaviour;
    Patrol mPatrol;

    /// <summary>
    /// Set once the death or melt animation has ended. A Pat watches it to take its interns back
    /// into the pool, and clears it again together with mAlive.
    /// </summary>
    public bool mPurge;

    /// <summary>
    /// A lifetime of 0 means the intern never melts.
    /// </summary>
    public EnemyIntern(Vector2 position, float velocity, float lifetime, Scene scene, ActivateType at, EnemyInternBehaviour behaviour, Patrol patrol)
        : base(at, scene)
    {
        mBehaviour = behaviour;
        mPatrol = patrol;
        mLifeTime = lifetime;

        mVelocity = new Vector2(velocity, 0);
        mDirection = Direction.Right;

        // Martin's box and offsets in proportion to the 240x192 frame drawn at full size. Both are
        // drawn 240 wide, so only the heights are scaled.
        mAABB = new AABB(new Vector2(0, 0), 90, 173, new Vector2(30, 17), new Vector2(35, 17), Direction.Right);
        mShield = new Shield(10);

        //Init sprite
        mSpriteIntern.calibrateDir(Direction.Right);
        mSpriteIntern.setLocalPositions(new Vector2(-70, 0), new Vector2(0, 0));
        mSpriteIntern.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.internWalk));

        // Blood particles start inactive and are turned on for a single frame by each hit.
        mBloodParticles = new Blood(position, new Vector2(50, -57), new Vector2(50, -57), 0.05f, 1.0f, 100, scene);

        setPosition(position);
    }

    /// <summary>
    /// Brings a pooled intern back to life where its Pat spits it out, falling until it lands.
    /// mPurge is left alone: the Pat has already cleared it when it took the intern back.
    /// </summary>
    public void reInitialise(Vector2 position, Vector2 velocity, float lifetime)
    {
        mAlive = true;
        mActive = true;
        mShield.recharge();
        mVelocity = velocity;
        mLifeTime = lifetime;
        mFalling = true;
        mInternState = InternState.none;
        setPosition(position);
        mSpriteIntern.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.internWalk));
    }

    /// <summary>
    /// Each hit costs one shield point; with a shield of 10, the 10th hit calls death.
    /// </summary>
    public override void defaultResponse(Vector2 hitPosition)
    {
        mShield.hit(1);
        mBloodParticles.mActive = true;
        if (mShield.Functioning() == false)
        {
            death();
        }
        // Blood appears at the height of the hit; X follows the enemy through setPosition.
        mBloodParticles.mOriginPosition.Y = hitPosition.Y;
    }

    public override Rectangle getBoundingRect()
    {
        return mAABB.getRect();
    }

    /// <summary>
    /// Keeps the origin, bounding box, sprite and particle X together.
    /// </summary>
    private void setPosition(Vector2 position)
    {
        mOriginPosition = position;
        mAABB.setPosition(position);
        mSpriteIntern.setOrigin(mOriginPosition);
        mBloodParticles.mOriginPosition.X = position.X;
    }

    public override void update(GameTime gameTime)
    {
        //Internal
        if (mActive == false || mAlive == false)
            return;

        //Lifetime
        if (mLifeTime > 0 && mInternState != InternState.Death)
        {
            mLifeTime -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (mLifeTime <= 0) melt();
        }

        // if dying or melting, play anim; once it is over the intern is done with.
        if (mInternState == InternState.Death || mInternState == InternState.Melt)
        {
            if (mSpriteIntern.frameMgr.isFinished())
            {
                mActive = false;
                mPurge = true;
            }
        }
        else
        {
            //AI
            processAI(gameTime);

            //Physics
            mGrounded = false;
            Vector2 offSet = new Vector2(0, 0);
            // Resolves against the scene twice, because one pass fixes only one axis and a corner
            // overlap needs both.
            for (int i = 0; i < 2; i++)
            {
                //Collide with scene - essentially moving back into place
                offSet = new Vector2(0, 0);
                if (mScene.mScreenMap.collision(mAABB, ref offSet))
                {
                    //Moving left or right
                    if (Math.Abs(offSet.X) >= Math.Abs(offSet.Y))
                    {
                        setPosition(mOriginPosition + new Vector2(offSet.X, 0));

                        // A grounded intern that walks into a wall turns back; this is all march
                        // needs.
                        if (mGrounded) mVelocity.X *= -1;
                    }
                    else
                    {
                        setPosition(mOriginPosition + new Vector2(0, offSet.Y));
                        // A negative Y offset pushes the intern up, so it is standing on the floor
                        // and the spawn fall is over.
                        if (offSet.Y < 0)
                        {
                            mGrounded = true;
                            mFalling = false;
                        }
                        mVelocity.Y = 0;
                    }
                }
            }

            //Player collisions
            if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                mScene.mPlayer.defaultResponse(new Vector2(0, 0));
            }
        }

        //Sprite
        processStates();
        mSpriteIntern.update(gameTime);

        //Particles
        mBloodParticles.update(gameTime);
        // Resetting this after the update means blood shows only on frames where defaultResponse
        // turned it on.
        mBloodParticles.mActive = false;
    }

    public override void draw(SpriteBatch spriteBatch)
    {
        if (mVisible && mAlive)
        {
            mSpriteIntern.draw(spriteBatch);
            mBloodParticles.draw(spriteBatch);
        }
    }

    private void processAI(GameTime gameTime)
    {
        float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

        // Y velocity is set to gravity every frame rather than added to, so falling speed is
        // constant: 5 × 100 = 500 pixels per second.
        mVelocity.Y = mGravity.Y;

        //if just initialised, fall until you hit the ground.
        if (mFalling)
        {
            setPosition(new Vector2(mOriginPosition.X, mOriginPosition.Y + mVelocity.Y * 100.0f * elapsed));
        }
        else
        {
            if (mBehaviour == EnemyInternBehaviour.none)
            {
                mVelocity.X = 0;
            }
            else if (mBehaviour == EnemyInternBehaviour.patrol)
            {
                // Turns around at the patrol bounds only when it is still heading outward, so it
                // cannot get stuck flipping back and forth at an edge.
                Rectangle internRect = mAABB.getRect();
                if (internRect.Left <= mPatrol.mPointLeft)
                {
                    if (mVelocity.X < 0) mVelocity.X *= -1;
                }
                else if (internRect.Right >= mPatrol.mPointRight)
                {
                    if (mVelocity.X > 0) mVelocity.X *= -1;
                }
            }
            else if (mBehaviour == EnemyInternBehaviour.rush)
            {
                rush();
            }

            // Horizontal speed is velocity × 200 pixels per second.
            setPosition(new Vector2(mOriginPosition.X + mVelocity.X * 200.0f * elapsed, mOriginPosition.Y + mVelocity.Y * 100.0f * elapsed));
        }
    }

    /// <summary>
    /// Points its own speed toward the player once the player's centre is past either side of the
    /// box, so it does not turn every frame while overlapping.
    /// </summary>
    private void rush()
    {
        //Who is on the left?
        int playerX = mScene.mPlayer.getBoundingRect().Center.X;
        Rectangle internRect = getBoundingRect();

        if (playerX > internRect.Right)
        {
            mVelocity.X = Math.Abs(mVelocity.X);
        }
        else if (playerX < internRect.Left)
        {
            mVelocity.X = -Math.Abs(mVelocity.X);
        }
    }

    private void processStates()
    {
        // if dying or melting stay so until the anim is complete
        if (mInternState == InternState.Death || mInternState == InternState.Melt) return;

        //Flip sprite to correct direction, if walking.
        if (mVelocity.X < 0)
        {
            flip(Direction.Left);
        }

        if (mVelocity.X > 0)
        {
            flip(Direction.Right);
        }

        if (mGrounded)
        {
            if (mVelocity.X != 0)
            {
                mInternState = InternState.Walk;
                mSpriteIntern.frameMgr.play();
            }
            else
            {
                // Standing still holds the first walking frame.
                mInternState = InternState.Idle;
                mSpriteIntern.frameMgr.stop();
                mSpriteIntern.frameMgr.setFrame(0);
            }
        }
    }

    /// <summary>
    /// The state guard counts a kill only once, even if more hits arrive during the animation. A
    /// melting intern is already on its way out and is not killed again.
    /// </summary>
    private void death()
    {
        if (mInternState != InternState.Death && mInternState != InternState.Melt)
        {
            mScene.mProgress.mKillCount += 1;

            mInternState = InternState.Death;
            mSpriteIntern.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.internDeath));
            mSpriteIntern.frameMgr.setRepeat(false);
            mSpriteIntern.frameMgr.setFPS(14);

            mScene.mAudioMgr.playAndDispose("intern_death");
        }
    }

    private void melt()
    {
        mInternState = InternState.Melt;
        mSpriteIntern.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.internMelt));
        mSpriteIntern.frameMgr.setRepeat(false);
    }

    public override void flip(Direction direction)
    {
        base.flip(direction);
        mSpriteIntern.flip(direction);
        mAABB.flip(direction);
    }
}
#endregion
}
