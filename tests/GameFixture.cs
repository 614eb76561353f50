using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace lolKitty
{
    /// <summary>
    /// A real Game1 in the test process: its window, device, content, audio and input, stepped by
    /// hand sixty times a game second. Pad one is fed through the pad stand-in's State.
    /// </summary>
    class TestGame : Game1
    {
        public static readonly TestGame Instance = create();
        TimeSpan m_total;
        // What the game's run loop does after each tick: the work other threads (the level
        // loader) hand to this one, such as making textures.
        static readonly MethodInfo runQueuedWork = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);

        static TestGame create()
        {
            // MyReader opens Content/XML relative to the working directory, as the game does from
            // its output folder; saves go to a folder of the test run's own.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("lolKitty").FullName);
            TestGame game = new TestGame();
            game.RunOneFrame();
            return game;
        }

        public string SaveFile
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "lolKitty", "lolkitty.dat"); }
        }

        /// <summary>Reads a private field of one of the game's objects.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Steps until the condition holds, adding to started the cues of that name that the game
        /// starts on the way; false if the condition still doesn't hold after maxFrames.
        /// </summary>
        public bool StepUntil(Func<bool> condition, int maxFrames, string cue, HashSet<Cue> started)
        {
            List<Cue> active = Field<List<Cue>>(Field<AudioEngine>(audioManager, "m_engine"), "ActiveCues");
            List<Cue> before = active.FindAll(c => c.Name == cue);
            return StepUntil(() => { started.UnionWith(active.FindAll(c => c.Name == cue && !before.Contains(c))); return condition(); }, maxFrames, false);
        }

        object stateManager
        {
            get { return typeof(Game1).GetField("stateManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }

        public State CurrentState
        {
            get { return (State)stateManager.GetType().GetField("m_currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stateManager); }
        }

        public string State
        {
            get { return CurrentState.getName(); }
        }

        public bool ExitRequested
        {
            get { return (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
            set { typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, value); }
        }

        public void Step(int frames = 1, bool draw = true)
        {
            for (int i = 0; i < frames; i++)
            {
                GameTime time = new GameTime(m_total, TimeSpan.FromSeconds(1.0 / 60));
                m_total += time.ElapsedGameTime;
                // As Game.Tick does: lets the audio take back the sounds that have stopped.
                FrameworkDispatcher.Update();
                Update(time);
                if (draw) { Draw(time); }
                runQueuedWork.Invoke(null, null);
            }
        }

        /// <summary>Steps until the condition holds; false if it still doesn't after maxFrames.</summary>
        public bool StepUntil(Func<bool> condition, int maxFrames = 3600, bool draw = true)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                Step(1, draw);
            }
            return condition();
        }

        public bool StepUntilState(string state, int maxFrames = 3600)
        {
            return StepUntil(() => State == state, maxFrames);
        }

        public void SetPad(Buttons buttons, Vector2 stick)
        {
            GamePad.State = new GamePadState(new GamePadThumbSticks(stick, Vector2.Zero), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
        }

        /// <summary>
        /// Holds the buttons and stick for some frames, then lets go. The states see the pad a
        /// frame late, as Game1 polls it after them, so the release takes two frames.
        /// </summary>
        public void Hold(Buttons buttons, Vector2 stick, int frames)
        {
            SetPad(buttons, stick);
            Step(frames);
            SetPad(0, Vector2.Zero);
            Step(2);
        }

        public void Press(Buttons buttons)
        {
            Hold(buttons, Vector2.Zero, 1);
        }

        /// <summary>Moves a menu cursor down by holding the stick, four frames an item.</summary>
        public void MenuDown(int items)
        {
            Hold(0, new Vector2(0, -1), 4 * items);
        }

        /// <summary>Enters a state the way the state manager does at start.</summary>
        public void Enter(string state)
        {
            stateManager.GetType().GetMethod("start").Invoke(stateManager, new object[] { state });
        }

        /// <summary>
        /// Back to the title, with the trial as given and pad one locked by Start, at the main menu.
        /// </summary>
        public void ToMenu(bool trial)
        {
            // A level left behind is ended as the game ends one, which stops its music; the title
            // loads the save in the full version, so each visit starts with none.
            if (scene != null)
            {
                Enter("end_level");
            }
            if (File.Exists(SaveFile))
            {
                File.Delete(SaveFile);
            }
            Guide.SimulateTrialMode = trial;
            SetPad(0, Vector2.Zero);
            inputRegister.unlock();
            Enter("initialize");
            Assert.True(StepUntilState("title"));
            Press(Buttons.Start);
            Step(2);
        }

        /// <summary>Loads a level through the loading screen and waits for play.</summary>
        public void Play(int level, bool trial)
        {
            ToMenu(trial);
            numLives = 9;
            setLevelIndex(level);
            Enter("load_level");
            Assert.True(StepUntilState("playing", 1200));
        }

        public PlayerKitty Kitty
        {
            get { return (PlayerKitty)scene.mPlayer; }
        }
    }

    [CollectionDefinition("game", DisableParallelization = true)]
    public class GameCollection
    {
    }
}
