/*
 * Runs a boss that loops through a timed cycle: a 3 s shake ramp-up, four 4 s attack phases
 * alternating between fired projectiles and a wave of the surrounding gnome row, a 3 s ramp-down,
 * then 4 s of vulnerability before starting again. Hits wear down the shield only while it is
 * vulnerable; once the shield fails, the boss dies, adds a level exit and a finish trigger to the
 * scene, and sinks. Each update runs the state switch first, then projectiles, the gnome row,
 * player contact, the shake offset, sprites and particles, so a state change shows in the same
 * frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace lolKitty
{

/// <summary>
/// Phases run idle, shakeUp, shakeMain, shakeDown, vulnerable and back to idle; dead is entered
/// from any hit that leaves the shield not functioning, and is never left.
/// </summary>
enum GnomeState
{
idle,

shakeUp,
shakeMain,
shakeDown,

vulnerable,
dead
}

/// <summary>
/// Attack mode inside shakeMain; it flips at every 4 s phase boundary.
/// </summary>
enum GnomeSubState
{
wave,
projectiles,
}



class EnemyGnome : Actor
{
    static Random sRandom = new Random();

    Sprite mSpriteGnome = new Sprite();
    Sprite mSpriteSpade = new Sprite();

    Shield mShield;

    GnomeState mGnomeState;

    AABB mAABB;

    List<Actor> mProjectileList = new List<Actor>();

    /// <summary>
    /// Seconds built up during projectile phases; processAI fires and zeroes it past 1.2, and the
    /// idle, shakeUp and wave phases hold it at 0.
    /// </summary>
    float mAttackDelta;

    MexicanGnomeList mGnomeList;

    GnomeSubState mGnomeSubState = GnomeSubState.projectiles;

    /// <summary>
    /// mShakeAmt is the shake amplitude, ramped from 0 to 3 and back; mShakeTimer drives its sine
    /// phase; mShakeOffset keeps last frame's offset so processStates can take it back out.
    /// </summary>
    float mShakeAmt;
    float mShakeTimer;
    Vector2 mShakeOffset;

    /// <summary>
    /// Counts the 4 s phases left in shakeMain and the time left in the current one.
    /// </summary>
    int mSubstateCounter;
    float mSubstateTimer;

    float mVulnerableTime;

    /// <summary>
    /// Either +1 or -1, handed to the gnome row's startWave during wave phases.
    /// </summary>
    int mWaveDir;

    HealthBar mHealthBar;

    /// <summary>
    /// Set by a vulnerable hit so the next update keeps the hit sprite for that frame instead of
    /// restoring the idle one.
    /// </summary>
    bool mHit;

    /// <summary>
    /// Started and then paused in the constructor; resumed every frame of shakeMain and paused
    /// again by shakeDown and by pause().
    /// </summary>
    Cue mCuePulsating;
    /// <summary>
    /// Guards the dead state's one-time kill count and death sound.
    /// </summary>
    bool mDeathRoar;

    /// <summary>
    /// Lets the hit sound play once per vulnerable window; shakeMain clears it.
    /// </summary>
    bool mFirstHit;

    ParticleSystem mBloodParticles;
    ParticleSystem mDecalParticles;
    ParticleSystem mSmokeParticles;

    /// <summary>
    /// Stops the pulsating cue at once and drops the reference, so later calls here and in pause()
    /// see null and do nothing.
    /// </summary>
    public void stopCues()
    {
        if(mCuePulsating != null)
        {
            if(mCuePulsating.IsPlaying)
                mCuePulsating.Stop(AudioStopOptions.Immediate);
            mCuePulsating = null;
        }
    }

    ~EnemyGnome()
    {
        stopCues();
    }

    public EnemyGnome(Vector2 position, Scene scene) : base(ActivateType.OnTrigger, scene)
    {
        // Paused straight away so it stays silent until shakeMain resumes it.
        mCuePulsating = mScene.mAudioMgr.playAndDispose("gnome_pulsating");
        mCuePulsating.Pause();

        // The gnome row spans from 750 left to 200 right of the boss, at the boss's height.
        mGnomeList = new MexicanGnomeList(scene, position.X-750, position.X+200, position.Y);

        mOriginPosition = position;
        mDirection = Direction.Left;

        mAABB = new AABB(new Vector2(0,0), 250,550, new Vector2(260,180), new Vector2(0,0), mDirection);

        mShield = new Shield(1000.0f);

        mSpriteGnome.calibrateDir(Direction.Left);
        mSpriteGnome.setOrigin(mOriginPosition);
        mSpriteGnome.setLocalPositions(new Vector2(0,0), new Vector2(0,0));
        mSpriteGnome.frameMgr.setRepeat(true);
        mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeAttack));

        mSpriteSpade.calibrateDir(Direction.Left);
        mSpriteSpade.setOrigin(mOriginPosition);
        mSpriteSpade.setLocalPositions(new Vector2(-16,28), new Vector2(0,0));
        mSpriteSpade.frameMgr.setRepeat(false);
        mSpriteSpade.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeSpade));

        mHealthBar = new HealthBar("image\\gnomeHbarEMPTY_1024x120",
            "image\\gnomeHbarFULL_1024x120", scene.mGame, new Vector2(100,565), 1, 1024*0.85f, 120*0.85f);

        mBloodParticles = new Blood(mOriginPosition, new Vector2(300,-57), new Vector2(300,-57), 0.05f, 1f, 300, scene);
        mDecalParticles = new TileDecal(mOriginPosition, new Vector2(300,-57), new Vector2(300,-57), 0.05f, 1f, 100, scene);
        mSmokeParticles = new Smoke(mOriginPosition,
            new Vector2(300,-57), new Vector2(300,-75), 0.05f, 1f, 300, scene);

        // While mActive is false, update returns at once and the health bar overlay is not drawn.
        mActive = false;
    }

    public override void pause()
    {
        if ( (mCuePulsating!=null) && mCuePulsating.IsPlaying )
            mCuePulsating.Pause();
    }

    /// <summary>
    /// The cue runs only during shakeMain, so resuming from any other phase leaves it paused.
    /// </summary>
    public override void resume()
    {
        if(mGnomeState == GnomeState.shakeMain)
        {
            mCuePulsating.Resume();
        }
    }

    /// <summary>
    /// Outside the vulnerable window a hit only turns on decal particles; inside it, the hit drains
    /// the shield, shows the hit sprite and plays the hit sound once. Either way, both particle
    /// origins take the hit's Y, so the effect appears at the impact height.
    /// </summary>
    public override void defaultResponse(Vector2 hitPosition)
    {
        if(mGnomeState == GnomeState.vulnerable)
        {
            mBloodParticles.mActive = true;
            mShield.hit(2.0f);
            mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeHit));
            mHit = true;
            if (!mFirstHit)
            {
                mFirstHit = true;
                mScene.mAudioMgr.playAndDispose("gnome_hit");
            }
        }
        else
        {
            mDecalParticles.mActive = true;
        }

        // The dead-state check stops hits after death from adding the exit and finish trigger
        // again.
        if (!mShield.Functioning() && mGnomeState != GnomeState.dead)
        { 
            mGnomeState = GnomeState.dead;
            mScene.mFriendlyList.Add(new UpDownExit(new Vector2(1030, 2527), mScene, ActivateType.OnScreen));
            mScene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle(1028, 2800, 192, 100), mScene, true));
        }
        mBloodParticles.mOriginPosition.Y = hitPosition.Y;
        mDecalParticles.mOriginPosition.Y = hitPosition.Y;
    }

    public override Rectangle getBoundingRect()
    {
        return mAABB.getRect();
    }

    void setGnomeState(GnomeState state)
    {
        mGnomeState = state;
    }

    /// <summary>
    /// Moves the hit box and both sprites together; blood and decal particles follow only in X,
    /// because their Y is set from the hit position in defaultResponse.
    /// </summary>
    void setPosition(Vector2 position)
    {
        mOriginPosition = position;
        mAABB.setPosition(position);
        mSpriteGnome.setOrigin(mOriginPosition);
        mSpriteSpade.setOrigin(mOriginPosition);
        mBloodParticles.mOriginPosition.X = position.X;
        mDecalParticles.mOriginPosition.X = position.X;
    }

    /// <summary>
    /// Fires one projectile rightward from 720 left of the boss whenever more than 1.2 s of
    /// projectile-phase time has built up, e.g. at about 1.2, 2.4 and 3.6 s into a 4 s phase, three
    /// shots.
    /// </summary>
    void processAI(GameTime gameTime)
    {
        // projectiles
        if(mAttackDelta > 1.2)
        {
            Actor gnome = new GnomeProjectile(mOriginPosition + new Vector2(-720, 0), Direction.Right, mScene);
            mProjectileList.Add(gnome);
            mAttackDelta = 0;
        }
    }

    public override void update(GameTime gameTime)
    {
        float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;
        if(!mActive)
        {
            return;
        }

        // The shake clock runs in every active state; only the amplitude changes between them.
        mShakeTimer += dt;

        // Refreshed every active frame so the overlay follows the shield.
        mHealthBar.setAmount(mShield.getT());

        switch(mGnomeState)
        {

            case GnomeState.idle:
            {
                // Idle lasts one frame: it resets the amplitude and attack time and moves straight
                // on to shakeUp.
                mShakeAmt = 0;
                mAttackDelta = 0;
                mGnomeState = GnomeState.shakeUp;

                mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeIdle));
                break;
            }

            case GnomeState.shakeUp:
            {
                mAttackDelta = 0;
                // Amplitude grows by elapsed seconds, so it reaches the cap of 3 after 3 s.
                mShakeAmt += dt;
                if(mShakeAmt > 3)
                {
                    mShakeAmt = 3;
                    mGnomeState = GnomeState.shakeMain;
                    // Four phases of 4 s each give 16 s of attacking before shakeDown.
                    mSubstateCounter = 4;
                    mSubstateTimer = 4;

                    // Half the time the first phase is a wave in a random direction; otherwise it
                    // is projectiles.
                    if(sRandom.NextDouble() > 0.5)
                    {
                        mGnomeSubState = GnomeSubState.wave;
                        if(sRandom.NextDouble() > 0.5)
                        {
                            mWaveDir = 1;
                        }
                        else
                        {
                            mWaveDir = -1;
                        }
                    }
                    else
                    {
                        mGnomeSubState = GnomeSubState.projectiles;
                    }
                }

                mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeIdle));

                mScene.mInput.addRumble(new Rumble(0.025f, 0.2f, 0.2f));

                break;
            }
            case GnomeState.shakeMain:
            {
                // The last two values pulse as |sin(5t)| of the phase timer, so the rumble beats
                // throughout the attack.
                mScene.mInput.addRumble(new Rumble(0.025f,
                    (float)Math.Abs(Math.Sin(mSubstateTimer * 5)),
                    (float)Math.Abs(Math.Sin(mSubstateTimer * 5))));

                // Clearing the flag here rearms the hit sound for the next vulnerable window.
                mFirstHit = false;
                mCuePulsating.Resume();

                mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeAttack));

                if(mGnomeSubState == GnomeSubState.projectiles)
                {
                    // projectiles
                    mAttackDelta += dt;
                }
                else
                {
                    if(mGnomeSubState == GnomeSubState.wave)
                    {
                        // Called on every frame of a wave phase with the chosen direction, while
                        // the attack time is held at 0 so no projectile fires.
                        mGnomeList.startWave(mWaveDir, 0.1f);
                        mAttackDelta = 0;
                    }
                }



                // When the phase timer runs out, it restarts at 4, one phase is used up and the
                // attack mode flips; on the fourth expiry the state moves to shakeDown, and the
                // flip has no lasting effect because shakeUp picks the mode again.
                mSubstateTimer -= dt;
                if(mSubstateTimer < 0)
                {
                    mSubstateTimer = 4;
                    mSubstateCounter --;
                    if(mSubstateCounter == 0)
                    {
                        mGnomeState = GnomeState.shakeDown;
                        mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeIdle));
                    }

                    // Each switch to wave draws a fresh random direction.
                    if(mGnomeSubState == GnomeSubState.projectiles)
                    {
                        mGnomeSubState = GnomeSubState.wave;
                        if(sRandom.NextDouble() > 0.5)
                        {
                            mWaveDir = 1;
                        }
                        else
                        {
                            mWaveDir = -1;
                        }
                    }
                    else
                    {
                        mGnomeSubState = GnomeSubState.projectiles;
                    }

                }

                break;
            }
            case GnomeState.shakeDown:
            {
                // Keeps the cue silent while the amplitude falls from 3 to 0 over 3 s.
                mCuePulsating.Pause();
                mShakeAmt -= dt;
                if(mShakeAmt < 0 )
                {
                    mShakeAmt = 0;
                    mGnomeState = GnomeState.vulnerable;
                    // Opens a 4 s window in which hits damage the shield.
                    mVulnerableTime = 4;
                }
                break;
            }

            case GnomeState.vulnerable:
            {
                mVulnerableTime -= dt;
                if(mVulnerableTime < 0)
                {
                    // When the window closes, the cycle restarts through idle.
                    mGnomeState = GnomeState.idle;
                }

                // The hit sprite shows only on the frame right after a hit; mHit is cleared every
                // frame, so the idle sprite returns.
                if(!mHit)
                {
                    mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeIdle));
                }
                mHit = false;
                break;
            }

            case GnomeState.dead:
            {
                // Runs once: counts the kill and plays the death sound.
                if(!mDeathRoar)
                {
                    mScene.mProgress.mKillCount++;
                    mDeathRoar = true;
                    mScene.mAudioMgr.playAndDispose("gnome_death");
                }

                mSpriteGnome.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnomeDeath));

                // Sinks at 200 units per second with rumble and smoke until its Y reaches 2880;
                // after that the smoke stops.
                if(mOriginPosition.Y < 2700+180)
                {
                    mScene.mInput.addRumble(new Rumble(0.05f, 0.2f, 0.2f));

                    // ---------------------------------------
                    // Smoke
                    if (!mSmokeParticles.mActive)
                    {
                        // Smoke height is fixed 600 below the boss when it first turns on, while
                        // its X jitters up to 200 to the right each frame.
                        mSmokeParticles.mOriginPosition.Y = mOriginPosition.Y + 600;
                    }
                    mSmokeParticles.mActive = true;
                    mSmokeParticles.mOriginPosition.X = mOriginPosition.X + (float)(sRandom.NextDouble() * 200);
                    // ---------------------------------------

                    setPosition(mOriginPosition + new Vector2(0, 200*(float)gameTime.ElapsedGameTime.TotalSeconds));
                }
                else
                {
                    mSmokeParticles.mActive = false;
                }

                break;
            }
        }

        // ai
        processAI(gameTime);

        // update projectiles
        updateProjectiles(gameTime);


        // update other gnomes
        updateMexicanGnomes(gameTime);



        // -----------------------------------
        // update sprites


        if(mAABB.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
        {
            // Overlapping the player's rectangle hits the player on every frame of contact, in any
            // state including death.
            mScene.mPlayer.defaultResponse(new Vector2(0,0));
        }

         
        // The shake offset is applied after the state switch, so this frame's amplitude is used.
        processStates();
        mSpriteGnome.update(gameTime);
        mSpriteSpade.update(gameTime);
        mBloodParticles.update(gameTime);
        mDecalParticles.update(gameTime);
        // Blood and decals emit only on the update after a hit, because defaultResponse sets these
        // flags and they are cleared right after each update.
        mBloodParticles.mActive = false;
        mDecalParticles.mActive = false;
        mSmokeParticles.update(gameTime);
    }
  
    public override void draw(SpriteBatch spriteBatch)
    {
        if(mVisible)
        {
            mSpriteGnome.draw(spriteBatch);
            // The spade is drawn only during the attack phases.
            if(mGnomeState == GnomeState.shakeMain)
            {
                mSpriteSpade.draw(spriteBatch);
            }

            // ----------------------------
            drawProjectiles(spriteBatch);
            drawMexicanGnomes(spriteBatch);
            mBloodParticles.draw(spriteBatch);
            mDecalParticles.draw(spriteBatch);
            mSmokeParticles.draw(spriteBatch);
        }
    }

    public override void drawOverlay(SpriteBatch sb)
    {
        if(mVisible && mActive)
        {
            mHealthBar.draw(sb);
        }
    }

    void updateProjectiles(GameTime gameTime)
    {
        for(int i = 0; i < mProjectileList.Count; i++)
        {
            if(!mProjectileList[i].mAlive)
            {
                // The index is stepped back, so the element moved into the removed slot is still
                // updated this frame.
                mProjectileList.RemoveAt(i--);
            }
            else
            {
                mProjectileList[i].update(gameTime);
            }
        }
    }

    void drawProjectiles(SpriteBatch spriteBatch)
    {
        for(int i = 0; i < mProjectileList.Count; i++)
        {
            mProjectileList[i].draw(spriteBatch); 
        }
    }

    void updateMexicanGnomes(GameTime gameTime)
    {
        mGnomeList.update(gameTime);
    }

    void drawMexicanGnomes(SpriteBatch spriteBatch)
    {
        mGnomeList.draw(spriteBatch);
    }



    void processStates()
    {
        // The last frame's offset is taken back before the new one is added, so the shake moves
        // around the placed position without drifting; with mShakeAmt 0 it rests there.
        Vector2 shake = new Vector2((float)(Math.Sin(mShakeTimer * 24) * mShakeAmt), (float)(Math.Cos(mShakeTimer * 17) * mShakeAmt));
        setPosition(mOriginPosition - mShakeOffset + shake);
        mShakeOffset = shake;


        // The spade animation does not repeat, so reversing and replaying it when it finishes
        // makes it swing back and forth.
        if(mSpriteSpade.frameMgr.isFinished())
        {
            mSpriteSpade.frameMgr.reverseDir();
            mSpriteSpade.frameMgr.play();
        }
    }
}


}
