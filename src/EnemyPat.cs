/*
 * Stationary spawner enemy that periodically plays a spit animation and releases marching
 * EnemyIntern actors from a fixed-size pool, takes shield damage only when hit from the front, and
 * collapses into a death state. Each update runs processAI, whose timer calls spawn() to start the
 * spawner animation. When that animation finishes, the release flag is raised if the live count is
 * under mMaxSpawn, and later in the same update recycleIntern picks a dead pool entry that
 * reInitialise places in front of the enemy. Interns flagged mPurge return to the pool, and body
 * contact damages the player while the enemy is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class EnemyPat : Actor
    {
        //Intern States
        private float mInternSpeed;
        /// <summary>
        /// Lifetime and speed copied from initialiseSpawn and passed to every recycled intern.
        /// </summary>
        private float mInternLifeTime;
        /// <summary>
        /// Raised by processAI when a spit ends with room under the cap; cleared only once an
        /// intern is actually recycled, so a release with no dead pool entry is retried on later
        /// frames.
        /// </summary>
        private bool mInternSpawned;
        /// <summary>
        /// Pool size and live-intern cap; stays 0 until initialiseSpawn is called, and while it is
        /// 0 no intern is released.
        /// </summary>
        private int mMaxSpawn;
        //---

        private Vector2 mVelocity = new Vector2();
        private System.Random mRandomizer = new System.Random();
        Sprite mSpriteBody = new Sprite();
        Sprite mSpriteSpawner = new Sprite();

        AABB mAABB_Head;
        AABB mAABB_Body;

        /// <summary>
        /// Seconds since the last time the spawn timer fired; compared against mSpawnRate in
        /// processAI.
        /// </summary>
        float mSpawnDelta;
        float mSpawnRate = 1f;

        PatState mPatState;
        Vector2 mGravity = new Vector2(0f, 2f);
        public List<EnemyIntern> mSpawnList = new List<EnemyIntern>();

        Shield mShield;
        ParticleSystem mBloodParticles;

        /// <summary>
        /// Interns handed out by recycleIntern minus those returned through mPurge; gates new
        /// releases against mMaxSpawn.
        /// </summary>
        int mActiveSpawnCount = 0;

        public EnemyPat(Vector2 position, Direction direction, Scene scene)
            : base(ActivateType.OnTrigger, scene) //base holds default behaviour for spawning
        {
            mOriginPosition = position;
            mVelocity = new Vector2(0f, 0f);
            mDirection = direction; //would rather have a flip; but for now allow manual at spawntime; may be easier with editor.
            // Body box used for contact damage; the head box below is the one hits and bounding
            // queries use.
            mAABB_Body = new AABB(new Vector2(0f, 0f), 264, 290, new Vector2(68f, 92f), new Vector2(72f, 92f), mDirection);
            mAABB_Head = new AABB(new Vector2(0f, 0f), 84, 275, new Vector2(300f, 110f), new Vector2(10f, 110f), mDirection);
            mShield = new Shield(1f);
            mMaxSpawn = 0;

            //INIT SPRITES
            mSpriteBody.setOrigin(mOriginPosition);
            mSpriteBody.setLocalPositions(new Vector2(0f, 0f), new Vector2(196f, 0f));
            mSpriteBody.frameMgr.setRepeat(true);
            mSpriteBody.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.patrickBodyIdle));
            mSpriteBody.flip(direction);

            mSpriteSpawner.setOrigin(mOriginPosition);
            mSpriteSpawner.setLocalPositions(new Vector2(110f, 0f), new Vector2(-67f, 0f));
            mSpriteSpawner.frameMgr.setRepeat(true);
            mSpriteSpawner.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.patrickSpawnerSpawn));
            mSpriteSpawner.flip(direction);
            //---

            mBloodParticles = new Blood(mOriginPosition, new Vector2(100.0f, 50.0f), new Vector2(100.0f, 50.0f), 0.05f, 1f, 200, mScene);

            setPosition(mOriginPosition);
        }

        public void initialiseSpawn(int max, float lifetime, float speed, float spawnRate)
        {
            mMaxSpawn = max;
            mSpawnRate = spawnRate;
            mInternSpeed = speed;
            mInternLifeTime = lifetime;
            // Starting the timer at the full rate makes the first update call spawn() at once;
            // with spawnRate 3 the first spit starts immediately and later ones follow every 3
            // seconds.
            mSpawnDelta = mSpawnRate;

            //intialise array with dead interns.
            for (int i = 0; i < mMaxSpawn; i++)
            {
                // Every intern is created dead and also registered in the scene's enemy list, so
                // recycling never adds to either list.
                EnemyIntern intern = new EnemyIntern(new Vector2(200f,0f), speed, lifetime, mScene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol());
                intern.mAlive = false;
                mSpawnList.Add(intern);
                mScene.mEnemyList.Add(intern);
            }
        }

        public override void defaultResponse(Vector2 hitPosition)
        {

            if (mScene.mPlayer.getBoundingRect().Right < mAABB_Head.getRect().Left && mDirection == Direction.Right)
            {
                //player is behind, left of the head, so the hit is ignored
                return;
            }

            if (mScene.mPlayer.getBoundingRect().Left > mAABB_Head.getRect().Right && mDirection == Direction.Left)
            {
                //player is behind, right of the head, so the hit is ignored
                return;
            }

            //Shield hit
            mShield.hit(1f);
            // Blood is switched on for every accepted hit, not just the fatal one.
            mBloodParticles.mActive = true;
            // The blood is moved to the hit height before death() drops it by 50.
            mBloodParticles.mOriginPosition.Y = hitPosition.Y;
            if (!mShield.Functioning())
            {
                // death() guards itself, so hits after the shield fails do not repeat it.
                death();
            }

        }

        public override Rectangle getBoundingRect()
        {
            // Other code sees only the head box as this enemy's bounds; the body box is used just
            // for damaging the player.
            return mAABB_Head.getRect();
        }

        private void setPosition(Vector2 position)
        {
            mOriginPosition = position;

            mAABB_Body.setPosition(position);
            mAABB_Head.setPosition(position);
            mSpriteBody.setOrigin(position);
            mSpriteSpawner.setOrigin(position);

            // Only the blood Y is synced; its X stays where the constructor put it.
            mBloodParticles.mOriginPosition.Y = position.Y;
        }

        public override void update(GameTime gameTime)
        {
            if (!mActive){return;}

            // Once dead, only the body animation advances; spawning, recycling and purge handling
            // stop, but touching the body still hurts the player.
            if (mPatState == PatState.Death)
            {
                mSpriteBody.frameMgr.update(gameTime);
                if (mAABB_Body.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
                {
                    mScene.mPlayer.defaultResponse(Vector2.Zero);
                }
                return;
            }

            processAI(gameTime);

            // Any state other than Spawning, including the Idle set by processAI, freezes the
            // spawner animation.
            if (mPatState != PatState.Spawning)
            {
                mPatState = PatState.Idle;
                mSpriteSpawner.frameMgr.stop();
            }

            if (mSpriteBody.frameMgr.isFinished() && mPatState == PatState.Spawning)
            {
                mSpriteSpawner.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.patrickSpawnerIdle));
                mSpriteSpawner.frameMgr.stop();
            }

            mSpriteBody.frameMgr.isFinished();
            mSpriteBody.frameMgr.update(gameTime);
            mSpriteSpawner.frameMgr.update(gameTime);

            if (mInternSpawned)
            {
                EnemyIntern recycle = null;
                // If no pool entry is dead, mInternSpawned stays set and the release is retried
                // next frame.
                if (recycleIntern(ref recycle))
                {
                    // Released interns appear at a facing-dependent offset and move the way the
                    // enemy faces: 250 pixels right with positive speed, or 75 pixels left with
                    // negative speed, both 150 pixels down.
                    if (mDirection == Direction.Right)
                    {
                        recycle.reInitialise(mOriginPosition + new Vector2(250f, 150f), new Vector2(mInternSpeed, 0f), mInternLifeTime);
                    }
                    else
                    {
                        recycle.reInitialise(mOriginPosition + new Vector2(-75f, 150f), new Vector2(-mInternSpeed, 0f), mInternLifeTime);
                    }

                    mInternSpawned = false;
                }
            }

            // Purged interns are returned to the pool rather than removed, keeping mSpawnList and
            // the scene list the same size.
            for (int i = 0; i < mSpawnList.Count(); i++)
            {
                if (mSpawnList[i].mPurge == true)
                {
                    mSpawnList[i].mAlive = false;
                    mSpawnList[i].mPurge = false;
                    mActiveSpawnCount--;
                }
            }

            if (mAABB_Body.getRect().Intersects(mScene.mPlayer.getBoundingRect()))
            {
                mScene.mPlayer.defaultResponse(Vector2.Zero);     
            }
            
            processStates();
        }

        private bool recycleIntern(ref EnemyIntern intern)
        {
           // Takes the first dead intern in list order and counts it as active before reInitialise
           // runs.
           for (int i = 0; i < mSpawnList.Count; i++)
            {
                if (mSpawnList[i].mAlive == false)
                {
                    intern = mSpawnList[i];
                    mActiveSpawnCount++;
                    return true;
                }
            }
            return false;
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (mVisible)
            {
                // Spawner is drawn first so the body overlaps it, and blood goes on top.
                mSpriteSpawner.draw(spriteBatch);
                mSpriteBody.draw(spriteBatch);
                mBloodParticles.draw(spriteBatch);
            }
        }

        private void processAI(GameTime gameTime)
        {
            mSpawnDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Reaching the rate calls spawn() and resets the timer even during a spit, in which
            // case spawn() changes nothing.
            if (mSpawnDelta >= mSpawnRate)
            {
                spawn();
                mSpawnDelta = 0f;
            }
            else if (mPatState == PatState.Spawning && mSpriteSpawner.frameMgr.isFinished())
            {
                // A spit ends when the non-repeating spawner animation finishes; this branch is
                // skipped on frames where the timer fires.
                mPatState = PatState.Idle;
                mSpriteSpawner.frameMgr.stop();

                if (mAudible)
                {
                    mScene.mAudioMgr.playAndDispose("patrick_spit");
                }

                // With mMaxSpawn 4 and 4 interns out, the spit still plays its sound but releases
                // nothing.
                if (mActiveSpawnCount < mMaxSpawn)
                {
                    mInternSpawned = true;
                }
            }
        }

        private void processStates()
        {
         
        }

        private void death()
        {
            // The guard makes the kill count, sound and animation change happen once however many
            // fatal hits arrive.
            if (mPatState != PatState.Death)
            {
                mScene.mProgress.mKillCount += 1;
                mPatState = PatState.Death;
                mSpriteSpawner.frameMgr.stop();
                mSpriteSpawner.frameMgr.setFrame(20);

                mSpriteBody.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.patrickBodyDead));
                mSpriteBody.frameMgr.play();
                // Death animation plays once; update keeps advancing it while dead.
                mSpriteBody.frameMgr.setRepeat(false);

                mBloodParticles.mOriginPosition.Y += 50;

                mScene.mAudioMgr.playAndDispose("patrick_death");
            }
        }

        public void spawn()
        {
            // Calls during an ongoing spit are ignored so the animation is not restarted.
            if (mPatState != PatState.Spawning)
            {
                mPatState = PatState.Spawning;
                mSpriteSpawner.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.patrickSpawnerSpawn));
                mSpriteSpawner.frameMgr.setRepeat(false);
                mSpriteSpawner.frameMgr.setForwardDir(true);
                mSpriteSpawner.frameMgr.play();
                mSpriteSpawner.frameMgr.setFPS(44);
            }
        }
    }
}
