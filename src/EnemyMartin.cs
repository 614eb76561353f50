/*
 * Enemy actor that drops until it lands, then walks back and forth between two patrol points,
 * turns at walls, and hurts the player on contact. Each update first advances a rez or death
 * animation if one is running; otherwise it runs processAI to move the body, resolves overlaps
 * with the screen map, and checks for the player. processStates then picks the animation and
 * facing from the velocity, and setPosition keeps the origin, AABB, sprite and blood emitter in
 * step. Hits drain the shield through defaultResponse, and death plays its animation before the
 * actor deactivates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
#region EnemyMartin

class EnemyMartin : Actor
{
    //Enemy sprite model
    Sprite mSpriteMartin = new Sprite();

    AABB mAABB;
    Shield mShield;

    Random mRandomizer = new Random();
    bool mGrounded;
    Vector2 mGravity = new Vector2(0, 5);
    Vector2 mVelocity = new Vector2();
    float mMutterDelta;
    float mMutterInterval;
    MartinState mMartinState;

    ParticleSystem mBloodParticles;

    EnemyMartinBehaviour mBehaviour;
	Patrol mPatrol;
    /// <summary>
    /// Stays true from construction until a collision pushes the body upward; while set, processAI
    /// only moves it down.
    /// </summary>
    bool falling = true;

    bool mSpawned;
    Vector2 mSpawnPosition;
    float mSpawnVelocity;

    public EnemyMartin(Vector2 position, float velocity, Scene scene, ActivateType at, Patrol patrol) 
        : base(at, scene)
    {
		mPatrol = patrol;
        mOriginPosition = position;
        mSpawnPosition = position;
        mSpawnVelocity = velocity; 

        mVelocity = new Vector2(velocity,0);
        mDirection = Direction.Right;

        // The box starts at (0, 0) and is only moved by setPosition, which processAI calls on the
        // first update before any collision test.
        mAABB = new AABB(new Vector2(0, 0), 90, 240, new Vector2(30, 24), new Vector2(35,24), Direction.Right);
        mShield = new Shield(25);
        mBehaviour = EnemyMartinBehaviour.none;
        mMutterInterval = 2;

        //Init sprite
        mSpriteMartin.calibrateDir(Direction.Right);
        mSpriteMartin.setOrigin(mOriginPosition);
        mSpriteMartin.setLocalPositions(new Vector2(-70, -0), new Vector2(0,0));
        mSpriteMartin.frameMgr.setRepeat(true);
        mSpriteMartin.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.martinWalk));
        mSpriteMartin.setScale(new Vector2(1.5f,1.5f));

        mBloodParticles = new Blood(mOriginPosition, new Vector2(50, -57), new Vector2(50, -57), 0.05f, 1.0f, 100, scene);
    }

    /// <summary>
    /// Puts the enemy back at its spawn point with its spawn velocity and a recharged shield;
    /// called when the death animation ends and mSpawned is set.
    /// </summary>
    public void reInitialise()
    {
        mShield.recharge();
        mVelocity = new Vector2(mSpawnVelocity, 0);
        setPosition(mSpawnPosition);
        mMartinState = MartinState.none;
    }

    /// <summary>
    /// Each hit removes one shield point and emits blood at the hit's height; death is guarded
    /// against repeats, so hits landing during the death animation do not count another kill.
    /// </summary>
    public override void defaultResponse(Vector2 hitPosition)
    {
        mShield.hit(1);
        mBloodParticles.mActive = true;
        mBloodParticles.mOriginPosition.Y = hitPosition.Y;
        if (mShield.Functioning() == false)
        {
            death();
        }
    }

    public override Rectangle getBoundingRect()
    {
        return mAABB.getRect();
    }

    private void setMartinState(MartinState state)
    {
        mMartinState = state;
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
        mSpriteMartin.setOrigin(mOriginPosition);
        mBloodParticles.mOriginPosition.X = position.X;
    }

    private bool isGrounded()
    {
        return mGrounded;
    }

    public override void update(GameTime gameTime)
    {
        //Internal
        if (mActive == false || mAlive == false)
            return;

        // if in rez state, play anim
        else if (mMartinState == MartinState.Rez)
        {
            // When the rez animation finishes the state becomes Idle, which lets the movement
            // block below run in the same update.
            if (mSpriteMartin.frameMgr.isFinished())
            {
                mMartinState = MartinState.Idle;
            }
            else
            {
                mSpriteMartin.update(gameTime);
            }
        }
        // if in death state, play anim
        if (mMartinState == MartinState.Death)
        {
            mSpriteMartin.frameMgr.update(gameTime);
            if (mSpriteMartin.frameMgr.isFinished())
            {
                mBloodParticles.mActive = false;
                // Once the death frames finish, the actor stops updating through the early return
                // at the top of update.
                mActive = false;
                mActivateType = ActivateType.OnScreen;
                if (mSpawned) reInitialise();
            }   
        }

        if (mMartinState != MartinState.Death && mMartinState != MartinState.Rez)
        {

            //AI
            processAI(gameTime);

            
            //Pyhsics
            mGrounded = false;
            Vector2 offSet = new Vector2(0, 0);
            // Two passes: each pass moves the box out along a single axis, so an overlap left on
            // the other axis, such as wall and floor at once, is settled by the second pass.
            for (int i = 0; i < 2; i++)
            {
                //Collide with scene - esentially moving back into place
                offSet = new Vector2(0, 0);
                // collision fills offSet with the push out of the map; the axis with the larger
                // push wins, and ties go to the horizontal branch.
                if (mScene.mScreenMap.collision(mAABB, ref offSet))
                {
                    //Moving left or right
                    if (Math.Abs(offSet.X) >= Math.Abs(offSet.Y))
                    {
                        setPosition(mOriginPosition + new Vector2(offSet.X, 0));
						
						// mGrounded is cleared before the loop, so a wall only reverses the walk
						// when the floor was settled in the first pass and the wall in the second;
						// both branches simply negate X.
						if (mGrounded)
						{
							if (mVelocity.X > 0)
							{
								mVelocity.X = -mVelocity.X;
							}
							else
							{
								mVelocity.X *= -1;
							}
						}
					

                    }
                    else if (Math.Abs(offSet.X) <=  Math.Abs(offSet.Y))
                    {
                        setPosition(mOriginPosition + new Vector2(0, offSet.Y));
                        // A negative Y push means the box was moved up out of the floor, which
                        // counts as standing on ground.
                        if (offSet.Y < 0)
                        {
                            mGrounded = true;
                            falling = false;
                        }
                        mVelocity.Y = 0;
                    }
                }
            }

            //Player collisions
            if (mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                // The player handles the hit itself; a zero vector is passed as the hit position.
                mScene.mPlayer.defaultResponse(new Vector2(0, 0));
            }
        }
       
        
        //Sprite
		processStates();
		// The sprite updates again here, except in death, whose animation advanced above; the
		// rez animation also advances on its final frames.
		if (mMartinState != MartinState.Death) mSpriteMartin.update(gameTime);
        
        //Particles
        mBloodParticles.update(gameTime);
        // Cleared after each update, so blood is only emitted on the update that follows a hit.
        mBloodParticles.mActive = false;
    }

	public override void draw(SpriteBatch spriteBatch)
	{
        if (mVisible && mAlive)
        {
            mSpriteMartin.draw(spriteBatch);
            mBloodParticles.draw(spriteBatch);
        }
	}

    private void processAI(GameTime gameTime)
    {   
        // The behaviour is set to patrol on every call, so the patrol branch is the only movement
        // mode after landing.
        mBehaviour = EnemyMartinBehaviour.patrol; 
        
        // Gravity is reapplied each frame as a fixed speed, 5 × 100 = 500 pixels per second
        // downward; the collision passes push the body back onto the floor.
        mVelocity.Y = mGravity.Y;

        //if just intialised, fall until you hit the ground.
        if (falling == true)
        {
            // The X term is multiplied by zero, so the body drops straight down until it lands.
            setPosition(new Vector2(mOriginPosition.X + 0.0f * (float)gameTime.ElapsedGameTime.TotalSeconds, mOriginPosition.Y + mVelocity.Y * 100.0f * (float)gameTime.ElapsedGameTime.TotalSeconds));
        }
        //Random Pick Mode
        else if (mBehaviour == EnemyMartinBehaviour.patrol)
        {
            //Dont move if in: standup, growl, attack2, intro, dye, sleep state
            if (mSpriteMartin.frameMgr.getCurrentIndex() > 24)
            {
                setPosition(new Vector2(mOriginPosition.X, mOriginPosition.Y + mVelocity.Y * 100.0f * (float)gameTime.ElapsedGameTime.TotalSeconds));
            }
            else
            {

                //What side of screen is martin on
                Rectangle martinRect = mAABB.getRect();

                // Direction only flips when moving toward the bound that was passed, so the enemy
                // does not keep flipping while still beyond it.
                if (martinRect.Left <= mPatrol.mPointLeft)
                {
                    if (mVelocity.X < 0) mVelocity.X *= -1;
                }
                else if (mAABB.getRect().Right >= mPatrol.mPointRight)
                {
                    if (mVelocity.X > 0) mVelocity.X *= -1;
                }

                // Horizontal speed is velocity × 200 pixels per second; with velocity 1 at 60
                // updates per second that is about 3.3 pixels per update.
                setPosition(new Vector2(mOriginPosition.X + mVelocity.X * 200.0f * (float)gameTime.ElapsedGameTime.TotalSeconds, mOriginPosition.Y + mVelocity.Y * 100.0f * (float)gameTime.ElapsedGameTime.TotalSeconds));
            }
        }
    }

    /// <summary>
    /// Points the walk at the player's centre with speed 1, leaving the velocity alone when it is
    /// already exactly ±1.
    /// </summary>
    private void rush(GameTime gameTime)
    {
        //already rushing at ±1
        if (mVelocity.X == 1 || mVelocity.X == -1) return;

        int playerX, martinX;
		
        //Who is on the left?
        Rectangle playerRect = mScene.mPlayer.getBoundingRect();
        playerX = playerRect.Center.X;
        martinX = getBoundingRect().Center.X;
		
        if (playerX > martinX)
        {
			mVelocity.X = 1;
        }
        else
        {
			mVelocity.X = -1;
		}		
    }

	private void processStates()
	{
        // if dying stay dying until death anim is complete
        if (mMartinState == MartinState.Death || mMartinState == MartinState.Rez) return;
           

		//Flip sprite to correct direction, if walking.
		if (mVelocity.X < 0) 
		{
			flip(Direction.Left);
		}
		
		// Zero velocity matches neither test, so the last facing is kept.
		if (mVelocity.X > 0)
		{
			flip(Direction.Right);
		}
	
		//Walking
		if (mGrounded)
		{
			// Both walk and idle use the walk map; loadSpriteMap only restarts the frames when the
			// model changes, so calling it every update keeps the animation running.
			if (mVelocity.X != 0 && mGrounded)
			{
				mMartinState = MartinState.Walk;            
				mSpriteMartin.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.martinWalk));
				mSpriteMartin.frameMgr.setRepeat(true);
				mSpriteMartin.frameMgr.setForwardDir(true);
			}
			
			if (mVelocity.X == 0 && mGrounded)
			{
				mMartinState = MartinState.Idle;
				mSpriteMartin.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.martinWalk));
				mSpriteMartin.frameMgr.setRepeat(true);
			}
		}
	}

    private void death()
    {
        if (mMartinState != MartinState.Death)
        {

            // The state check above keeps the kill count to one per death.
            mScene.mProgress.mKillCount += 1;

            setMartinState(MartinState.Death);
            mSpriteMartin.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.martinDeath));
            mSpriteMartin.frameMgr.setRepeat(false);
            mSpriteMartin.frameMgr.setForwardDir(true);
            mSpriteMartin.frameMgr.play();
            mSpriteMartin.frameMgr.setFPS(14);
            mBloodParticles.mOriginPosition.Y += 50;

            mScene.mAudioMgr.playAndDispose("intern_death");
        }
    }

    private void rez()
    {
    }

    /// <summary>
    /// Keeps the actor, sprite and collision box facing the same way.
    /// </summary>
    public override void flip(Direction direction)
    {
        base.flip(direction);
        mSpriteMartin.flip(direction);
        mAABB.flip(direction);
    }
}
#endregion
}
