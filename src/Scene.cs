/*
 * Holds one loaded level: its actor lists, player, camera, tile map, backgrounds and shared
 * services, and runs its per-frame update and draw. The constructor creates every container and
 * loads the level overlays before handing itself to the level loader. Update steps the player,
 * then each actor list, then moves the camera after the player and counts down the intro and
 * secret timers. Draw renders the world through the camera transform, then a screen-space HUD that
 * reads those timers. unload drops the references so the scene can be discarded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;


namespace lolKitty
{
    class Scene
    {
        public AudioManager mAudioMgr { get; private set; }
        private SpriteBatch mSpriteBatch;
        public SpriteMapRegister mSpriteReg { get; private set; }
        public ContentManager mContent { get; private set; }
        public InputState mInput { get; private set; }
        public List<Actor> mEnemyList { get; private set; }
        public List<Actor> mFriendlyList { get; private set; }
        public List<Actor> mTriggerList { get; private set; }
        public Collectables mCollectables { get; private set; }
        public List<Actor> mPropList { get; private set; }
        public Camera mCamera { get; private set; }
        public SceneState mState { get; set; }
        public Texture2D mTileSheet { get; set; }
        public Actor mPlayer { get; set; }
        private Texture2D mLifeIcon;
        public Game1 mGame;
        public ScreenMap mScreenMap { get; set; }
        private Texture2D mOverlayTextureA;
        private Texture2D mOverlayTextureB;
        private Texture2D mSecretOverlay;
        public BackgroundArt mBackgrounds { get; private set; }
        private float mOverlayTimer;
        private Boolean mDrawTextCoords;
        private float mSecretTimer;
        private Boolean mShownSecret = false;
        public ProgressMonitor mProgress { get; private set; }
        SceneConfig mConfigLoader = new SceneConfig();
        public Random mRandomizer { get; private set; }
        public Cue mCue { get; set; }
        public ParticleSystem mTileDecal { get; private set; }

        int mIndex;

        public Scene(Game1 game, InputState inputState, int levelIndex, AudioManager audioManager)
        {
            mDrawTextCoords = true;
            mGame = game;
            mCamera = new Camera();
            mEnemyList = new List<Actor>();
            mFriendlyList = new List<Actor>();
            mTriggerList = new List<Actor>();
            mPropList = new List<Actor>();
            mProgress = new ProgressMonitor(1);
            mRandomizer = new Random();
            mAudioMgr = audioManager;
            mSpriteBatch = new SpriteBatch(game.GraphicsDevice);
            mContent = game.Content;
            mInput = inputState;
            mSpriteReg = new SpriteMapRegister();
            mState = SceneState.Playing;
            mScreenMap = new ScreenMap();
            mBackgrounds = new BackgroundArt();
            mCollectables = new Collectables(this);
            mTileDecal = new TileDecal(new Vector2(0f,0f), new Vector2(0f,-57f), new Vector2(0f,-57f), 0.05f, 1f, 100f, this);
            GC.Collect();
            mLifeIcon = mGame.Content.Load<Texture2D>("image\\LifeMarker_0_64x64");
            mOverlayTextureA = mGame.Content.Load<Texture2D>("image\\B_Act" + levelIndex);
            mOverlayTextureB = mGame.Content.Load<Texture2D>("image\\O_Act" + levelIndex);
            mSecretOverlay = mGame.Content.Load<Texture2D>("image\\SECRETpannel_528x168");
            mOverlayTimer = 5f;
            game.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            mIndex = levelIndex;
            // Level loading runs last, so the lists, sprite register, collectables and other
            // members created above already exist when this scene is passed in.
            mConfigLoader.loadLevel(this, levelIndex);
            
            
        }
        ~Scene()
        {
        }
        /// <summary>
        /// Clears the actor lists and nulls the references; Update and Draw dereference the nulled
        /// player and map, so the scene is not usable afterwards.
        /// </summary>
        public void unload()
        {
            mSpriteReg = null;
            mEnemyList.Clear(); 
            mFriendlyList.Clear(); 
            mTriggerList.Clear();
            mPropList.Clear();
            mCollectables = null;
            mOverlayTextureA = null;
            mOverlayTextureB = null;
            mPlayer = null;
            mScreenMap = null;
            mBackgrounds = null;
            mSecretOverlay = null;
        }
        /// <summary>
        /// Builds a new list on each call holding, in list order, only the enemies that are both
        /// active and shootable; an empty enemy list gives an empty result.
        /// </summary>
        public List<Actor> getActiveEnemyList()
        {
            List<Actor> tempList = new List<Actor>();

            for(int i = 0; i < mEnemyList.Count; i++)
            {
                if (mEnemyList[i].mActive && mEnemyList[i].mShootable)
                { tempList.Add(mEnemyList[i]); }
            }
            return tempList;
        }
        
        public void Update(GameTime gameTime)
        {
            if (mOverlayTimer > 0)
            {
                mOverlayTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            processInput();
            
            // The player moves before anything else, so every actor updated below sees its
            // position for this frame.
            mPlayer.update(gameTime);

            for (int i = 0; i < mEnemyList.Count; i++)
            {
                // The result of onScreenActive is ignored here, so enemies update every frame. The
                // friendly, trigger and prop lists below update only when it returns true.
                mEnemyList[i].onScreenActive(mCamera.getScreenRect(1280,720));
                mEnemyList[i].update(gameTime);
            }
            
            mCollectables.update(gameTime);
            
            for (int i = 0; i < mFriendlyList.Count; i++)
            {
                if (mFriendlyList[i].onScreenActive(mCamera.getScreenRect(1280, 720)))
                {
                    mFriendlyList[i].update(gameTime);
                }
            }

            for (int i = 0; i < mTriggerList.Count; i++)
            {
                if (mTriggerList[i].onScreenActive(mCamera.getScreenRect(1280, 720)))
                {
                    mTriggerList[i].update(gameTime);
                }
            }

            for (int i = 0; i < mPropList.Count; i++)
            {
                if (mPropList[i].onScreenActive(mCamera.getScreenRect(1280, 720)))
                {
                    mPropList[i].update(gameTime);
                }
            }


            // The camera moves after all actors, so it tracks the player's final position for this
            // frame.
            mCamera.updatePosition(mPlayer.mOriginPosition, mSpriteBatch.GraphicsDevice.Viewport, mScreenMap.tile_pxSize, mScreenMap.level_tileSize, new Vector2(.5f, .5f), gameTime);
            
            mTileDecal.update(gameTime);
            // mActive is cleared after each update, so the decal stays inactive unless something
            // sets it again before the next frame.
            mTileDecal.mActive = false;
            if (mSecretTimer > 0)
            {
                mSecretTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Clamping to zero keeps a small overshoot from leaving a negative value; Draw
                // shows the panel only while the timer is above zero.
                if (mSecretTimer < 0)
                {
                    mSecretTimer = 0f;
                }
            }
            // mShownSecret limits the 4.5 s secret panel to the first frame on which mSecretFound
            // is seen, once per scene.
            if (mProgress.mSecretFound && !mShownSecret)
            {
                mShownSecret = true;
                mSecretTimer = 4.5f;
            }
        }        
        public void Draw()
        {
            // World pass: everything in this batch goes through the camera transform, and draw
            // order sets the layering. Tile layers 0 and 1 sit behind the actors; layer 2 is drawn
            // over enemies, friendlies, the player and collectables, but under triggers, props and
            // the decal.
            Matrix transformMatrix = mCamera.getTransformMatrix(new Vector2(mSpriteBatch.GraphicsDevice.Viewport.Width, mSpriteBatch.GraphicsDevice.Viewport.Height));

            // parralaxed
            mSpriteBatch.Begin(transformMatrix: transformMatrix);
            mBackgrounds.draw(mSpriteBatch, mCamera.getPosition());
            mScreenMap.draw(mSpriteBatch, mTileSheet, mCamera.getScreenRect(mSpriteBatch.GraphicsDevice.Viewport), 0);
            mScreenMap.draw(mSpriteBatch, mTileSheet, mCamera.getScreenRect(mSpriteBatch.GraphicsDevice.Viewport), 1);
            for (int i = 0; i < mEnemyList.Count; i++)
            {
                mEnemyList[i].draw(mSpriteBatch);
            }
            for (int i = 0; i < mFriendlyList.Count; i++)
            {
                mFriendlyList[i].draw(mSpriteBatch);
            }
            mPlayer.draw(mSpriteBatch);
            mCollectables.draw(mSpriteBatch);
            mScreenMap.draw(mSpriteBatch, mTileSheet, mCamera.getScreenRect(mSpriteBatch.GraphicsDevice.Viewport), 2);
            for (int i = 0; i < mTriggerList.Count; i++)
            {
                mTriggerList[i].draw(mSpriteBatch);
            }

            for (int i = 0; i < mPropList.Count; i++)
            {
                mPropList[i].draw(mSpriteBatch);
            }
            mTileDecal.draw(mSpriteBatch);
            mSpriteBatch.End();

            // Screen-space pass with no transform, for the HUD and overlays.
            mSpriteBatch.Begin();

            Vector2 lifePosition = new Vector2(128, 72);
            mSpriteBatch.Draw(mLifeIcon, new Rectangle((int)lifePosition.X,(int)lifePosition.Y,64,64), Color.White);
            // The lives count is drawn twice: in black, offset 2 px right and down, then in white
            // on top, giving a drop shadow.
            mSpriteBatch.DrawString(mGame.fontRegister["main"], "x" + mGame.numLives, lifePosition + new Vector2(62, 32), Color.Black);
            mSpriteBatch.DrawString(mGame.fontRegister["main"], "x" + mGame.numLives, lifePosition + new Vector2(60, 30), Color.White);
            for (int i = 0; i < mEnemyList.Count; i++)
            {
                mEnemyList[i].drawOverlay(mSpriteBatch);
            }
            if (mOverlayTimer > 0)
            {
                // Alpha stays full while mOverlayTimer is at least 1 and fades out over the last
                // second; the timer starts at 5, and 0.5 gives alpha 127.
                byte a = (byte)Math.Min(255, (mOverlayTimer * 255));
                // s slides the two act panels in during the first second. At 5, s = 1, so A sits
                // 1280 px left and B 1280 px right, both off screen. At 4.5, s = 0.25 (offset
                // 320). From 4 down, s = 0 and both cover the screen.
                float s = (float)Math.Pow(MathHelper.Clamp(mOverlayTimer - 4f, 0f, 1f), 2);
                mSpriteBatch.Draw(mOverlayTextureA, new Rectangle(-(int)(s * 1280), 0, 1280, 720), new Color((byte)255, (byte)255, (byte)255, a));
                mSpriteBatch.Draw(mOverlayTextureB, new Rectangle((int)(s * 1280), 0, 1280, 720), new Color((byte)255, (byte)255, (byte)255, a));
            }
            // draw secret overlay
            if (mSecretTimer > 0)
            {
                float s = 0.0f;
                // The panel slides in from the right while the timer drops from 4.5 to 3.5 (s goes
                // from 1280 to 0). It rests at x = 730 until the timer reaches 1, then slides back
                // out; a timer of 0.5 gives s = 320.
                if (mSecretTimer < 1f)
                {
                    s = 1280.0f * (float)Math.Pow((1f - mSecretTimer),2);
                }
                else if (mSecretTimer > 3.5f)
                {
                    s = 1280.0f * (float)Math.Pow((mSecretTimer - 3.5f), 2);
                }
                mSpriteBatch.Draw(mSecretOverlay, new Vector2(730 + (int)s, 480), Color.White);
            }

            mSpriteBatch.End();
        }
        private void processInput()
        {
            switch (mState)
            {
                case SceneState.Playing:
                    {
                        // Only the Playing state has a rule here: reaching zero lives switches to
                        // GameOver, and other states leave mState unchanged.
                        if (mGame.numLives == 0)
                        {
                            mState = SceneState.GameOver;
                        }
                        break;
                    }
            }
        }
    }
}
