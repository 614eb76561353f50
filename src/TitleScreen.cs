/*
 * Title screen with a looping background sprite and a one-shot foreground animation that starts
 * when setStartGame is called. Initialize loads both sprite maps and starts the level music,
 * keeping its cue in mCue. Each Update applies a pending start request and advances both
 * animations, holding the foreground for half a second at frame 10 and playing the elevator sound
 * on reaching frame 12. Once the foreground finishes, the state becomes newGame for callers to
 * read through getState.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace lolKitty
{
    class TitleScreen
    {
      private SpriteBatch spriteBatch;
      private SceneConfig configLoader = new SceneConfig();
      public SpriteMapRegister mSpriteMapRegister;
      private Sprite spriteBG = new Sprite();
      private Sprite spriteFG = new Sprite();
      private ContentManager content;
      private TitleScreenState state;
      private Action action;

      private AudioManager mAudio;
      private InputState input;

      public Cue mCue;
      private float mAnimationPauseDelta;

      public TitleScreen(Game game, InputState inputRegister, AudioManager audio)
        {
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
            mSpriteMapRegister = new SpriteMapRegister();
            input = inputRegister;
            mAudio = audio;

            // Title sprite maps go into this screen's own register, separate from any scene's.
            SpriteConfig loader = new SpriteConfig(game.Content, mSpriteMapRegister);
            loader.loadTitleScreen();
            content = game.Content;      
        }

        public void Initialize()
        {
            state = TitleScreenState.title;
            spriteBG.loadSpriteMap(mSpriteMapRegister.get(SpriteModel.titleBG));
            spriteBG.frameMgr.setForwardDir(true);
            spriteBG.frameMgr.setRepeat(true);
            spriteBG.frameMgr.play();

            spriteFG.loadSpriteMap(mSpriteMapRegister.get(SpriteModel.titleFG));
            spriteFG.frameMgr.setForwardDir(true);
            spriteFG.frameMgr.setRepeat(false);
            // The foreground waits paused until processActions plays it.
            spriteFG.frameMgr.pause();

            mCue = mAudio.playAndDispose("music_level_0");
      }

        public TitleScreenState getState()
         {
             return state;
        }

        public void Update(GameTime gameTime)
         {
            processInput();
            spriteBG.frameMgr.update(gameTime);

             // mAnimationPauseDelta is never reset, so the hold at frame 10 happens once: for half
             // a second the foreground stops while the background keeps moving.
             if (spriteFG.frameMgr.getCurrentIndex() == 10)
             {
                 mAnimationPauseDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;

                 if (mAnimationPauseDelta < .5)
                     return;
             }

            int previousFrame = spriteFG.frameMgr.getCurrentIndex();
            spriteFG.frameMgr.update(gameTime);

            // This fires on the update that reaches frame 12, so the sound starts once however
            // many updates the frame lasts.
            if (previousFrame != 12 && spriteFG.frameMgr.getCurrentIndex() == 12)
                mAudio.playAndDispose("intro_elevator");

            if (spriteFG.frameMgr.isFinished())
                  state = TitleScreenState.newGame;
        }

        public void Draw(GameTime gameTime)
         {
            spriteBatch.Begin();
            spriteBG.draw(spriteBatch);
            spriteFG.draw(spriteBatch);
            spriteBatch.End();
        }

        void processActions()
            {
                 // The flag is cleared after play, so one setStartGame call starts the foreground
                 // once.
                 if (action.NewGame == true)
                     {   
                          spriteFG.frameMgr.play();
                          action.NewGame = false;
            }
        }

        public void setStartGame()
        {
            action.NewGame = true;
        }
        void processInput()
        {
            processActions();
        }
    
        /// <summary>
        /// Action is a struct held in a field, so setStartGame writes straight into this screen's
        /// own copy.
        /// </summary>
        struct Action
         {
            public bool NewGame;
           };
    }
 }
