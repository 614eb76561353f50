/*
 * Game entry point: sets up a 1280×720 full-screen window, registers every game state with the
 * state manager, loads fonts and button icons, and starts at the "ww_splash" state. Each update
 * checks Escape, then runs audio, the active state, the scene when the running flag is set, and
 * the fader; each draw clears to black, draws the scene when the rendering flag is set, then the
 * fader, the state, and the button prompts on top. States steer the loop through the shared
 * gameState flags and the scene and level fields. save and load keep only the highest level
 * reached.
 */
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    /// <summary>
    /// Flags the states set to turn scene updating and drawing on and off; when either is set,
    /// Game1.scene must already hold a scene.
    /// </summary>
    class CurrentGameState
    {
        public bool m_gameRunning;
        public bool m_gameRendering;

        public CurrentGameState()
        {
        }
    }

    class Game1 : Game
    {
        #region Variables
        public const int GRAPHICS_WIDTH = 1280;

        public InputState inputRegister;    // Class instance with the logic for input
	    public GraphicsDeviceManager graphics;

	    public Scene scene;
	    public TitleScreen titleScreen;

	    private int screenWidth;
	    private int screenHeight;

        public SaveSystem saveSystem = new SaveSystem();

        int levelIndex;
        public int numLives = 0;

        public AudioManager audioManager;

        private StateManager stateManager;

        public Fader fader;      

        public int highestLevelReached = 1;

        public SpriteBatch guiSpriteBatch;

        private Texture2D m_texA;
        private Texture2D m_texB;
        public bool m_showASelect;
        public bool m_showAContinue;
        public bool m_showB;

        public Dictionary<string, SpriteFont> fontRegister = new Dictionary<string, SpriteFont>();
        public CurrentGameState gameState = new CurrentGameState();

        #endregion

        /// <summary>
        /// highestLevelReached only grows: with it at 3, setting index 2 changes the current level
        /// but keeps 3.
        /// </summary>
        public void setLevelIndex(int index)
        {
            levelIndex = index;
            if (index > highestLevelReached)
            {
                highestLevelReached = index;
            }
        }

        public int getLevelIndex()
        {
            return levelIndex;
        }
#region Initialisation
        public Game1()
	    {
		    graphics = new GraphicsDeviceManager(this);
            // Created here but added to Components in Initialize, which is where its component
            // updates begin.
            inputRegister = new InputState(this);
            levelIndex = 0; //Game1 will hold the current level index that is 2 vbe loaded.

            Components.Add(new GamerServicesComponent(this));
	    }
		
	    protected override void Initialize()
	    {
		    IsFixedTimeStep = true;

		    Content.RootDirectory = "Content";

            Components.Add(inputRegister);

            graphics.PreferredBackBufferWidth = GRAPHICS_WIDTH;
            graphics.PreferredBackBufferHeight = 720;
            graphics.IsFullScreen = true;

            graphics.ApplyChanges();

            Window.Title = "LOLLOLKITTY";
            
            screenWidth = graphics.PreferredBackBufferWidth;
            screenHeight = graphics.PreferredBackBufferHeight;

            stateManager = new StateManager();
            guiSpriteBatch = new SpriteBatch(base.GraphicsDevice);

            // All states are registered before start is called, since start and the transitions
            // refer to states by the names they report.
            stateManager.addState(new StateInitialize(this));
            stateManager.addState(new StateTitle(this));
            stateManager.addState(new StateLoadLevel(this));
            stateManager.addState(new StatePlaying(this));
            stateManager.addState(new StatePause(this));
            stateManager.addState(new StateEndLevel(this));
            stateManager.addState(new StateStatsOverlay(this));
            stateManager.addState(new StateCredits(this));
            stateManager.addState(new StateTrialScreen(this));
            stateManager.addState(new StateSplashScreen(this));
            stateManager.addState(new StateInstructions(this));
            stateManager.addState(new StateStoryIntro(this));
            stateManager.addState(new StateBSOD(this));
            stateManager.addState(new StateGameOverScreen(this));
            stateManager.addState(new StateWWSplash(this));

            audioManager = new AudioManager();

            fader = new Fader(this);

            // fonts
            fontRegister["main"] = Content.Load<SpriteFont>("font\\MainFont");
            fontRegister["title"] = Content.Load<SpriteFont>("font\\TitleFont");
            fontRegister["small"] = Content.Load<SpriteFont>("font\\SmallFont");
            fontRegister["stats"] = Content.Load<SpriteFont>("font\\StatsFont");

		    // Fonts are loaded before the first state starts, so that state can already look them
		    // up in fontRegister.
		    stateManager.start("ww_splash");

            m_texA = Content.Load<Texture2D>("image\\A_64X64");
            m_texB = Content.Load<Texture2D>("image\\B_64X64");

		    base.Initialize();
	    }		
	
	    protected override void LoadContent()
	    {            
        }

	    protected override void UnloadContent()
	    {
        
        }
#endregion
#region Loop
	    protected override void Update(GameTime gameTime)
	    {

			// Escape is read straight from the keyboard and exits before any other update work.
			if (Keyboard.GetState().IsKeyDown(Keys.Escape)) this.Exit();

            audioManager.update(null);

            stateManager.update(gameTime);
 
            // The scene updates after the state, so a state that sets this flag and the scene in
            // its update has the scene run in the same frame.
            if (gameState.m_gameRunning)
            {
                scene.Update(gameTime);
            }

            fader.update(gameTime);

            base.Update(gameTime);
	    }

	    protected override void Draw(GameTime gameTime)
	    {
            // Draw order sets the layering: the scene, then the fader, then the current state,
            // then the button prompts above everything.
            GraphicsDevice.Clear(Color.Black);

            if (gameState.m_gameRendering)
            {
                scene.Draw();
            }

            fader.draw();

            stateManager.draw();

            drawButtons();

            base.Draw(gameTime);
	    }

        private void drawButtons()
        {
            guiSpriteBatch.Begin();
            // Select and Continue share one position, so when both flags are set the two prompts
            // draw over each other.
            if (m_showASelect)
            {
                guiSpriteBatch.Draw(m_texA, new Vector2(128, 72), Color.White);
                guiSpriteBatch.DrawString(fontRegister["main"], "Select", new Vector2(200, 92), Color.White);
            }
            if (m_showAContinue)
            {
                guiSpriteBatch.Draw(m_texA, new Vector2(128, 72), Color.White);
                guiSpriteBatch.DrawString(fontRegister["main"], "Continue", new Vector2(200, 92), Color.White);
            }
            if (m_showB)
            {
                guiSpriteBatch.Draw(m_texB, new Vector2(128, 136), Color.White);
                guiSpriteBatch.DrawString(fontRegister["main"], "Back", new Vector2(200, 156), Color.White);
            }
            guiSpriteBatch.End();
        }
#endregion
#region Utility Methods
        public void save()
        {
            // Any failure while saving is swallowed, leaving the game running without a save.
            try
            {
                // The file holds one 32-bit integer, the highest level reached, which load reads
                // back with ReadInt32.
                MemoryStream stream = new MemoryStream();
                		
				BinaryWriter writer = new BinaryWriter(stream);

                writer.Write(highestLevelReached);
                
                saveSystem.saveToFile("lolkitty.dat", new SaveSystemBuffer(stream));
            }
            catch
            {
            }
        }

        public void load()
        {
            // Spins until the system guide closes before reading the file.
            while (Guide.IsVisible)
            {
            }

            try
            {
                SaveSystemBuffer buffer = saveSystem.loadFile("lolkitty.dat");
                // A null buffer, or any exception, leaves highestLevelReached at its current
                // value.
                if (buffer != null)
                {
                    MemoryStream stream = buffer.toMemoryStream();
                    BinaryReader reader = new BinaryReader(stream);

                    highestLevelReached = reader.ReadInt32();
                }
            }
            catch
            {
            }
        }
#endregion
    }
}
