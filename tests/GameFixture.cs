using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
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
        public static readonly TestGame Instance = start();
        TimeSpan m_total;

        static TestGame start()
        {
            // MyReader opens Content/XML relative to the working directory, as the game does from
            // its output folder.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            TestGame game = new TestGame();
            game.RunOneFrame();
            return game;
        }

        public string State
        {
            get
            {
                object manager = typeof(Game1).GetField("stateManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
                object state = manager.GetType().GetField("m_currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                return ((State)state).getName();
            }
        }

        public void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                GameTime time = new GameTime(m_total, TimeSpan.FromSeconds(1.0 / 60));
                m_total += time.ElapsedGameTime;
                Update(time);
                Draw(time);
            }
        }

        /// <summary>Steps until the state is reached; false after maxFrames.</summary>
        public bool StepUntil(Func<bool> condition, int maxFrames = 3600)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) { return true; }
                Step();
            }
            return condition();
        }

        public bool StepUntilState(string state, int maxFrames = 3600)
        {
            return StepUntil(() => State == state, maxFrames);
        }

        /// <summary>Holds the buttons and stick for some frames, then lets go for one.</summary>
        public void Hold(Buttons buttons, Vector2 stick, int frames)
        {
            GamePad.State = new GamePadState(new GamePadThumbSticks(stick, Vector2.Zero), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
            Step(frames);
            GamePad.State = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(0), new GamePadDPad());
            Step();
        }

        public void Press(Buttons buttons)
        {
            Hold(buttons, Vector2.Zero, 1);
        }

        /// <summary>
        /// Goes from wherever the game is to the title menu with pad one locked, trial as given.
        /// </summary>
        public void ToMenu(bool trial)
        {
            Guide.SimulateTrialMode = trial;
            Press(0);
            Assert.True(StepUntil(() => State == "title" || State == "playing" || State == "pause"));
            if (State != "title")
            {
                stateManagerStart("initialize");
                Step();
            }
            Assert.True(StepUntilState("title"));
            inputRegister.unlock();
            Press(Buttons.Start);
            Assert.True(inputRegister.isPadValid());
        }

        void stateManagerStart(string name)
        {
            object manager = typeof(Game1).GetField("stateManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            manager.GetType().GetMethod("start").Invoke(manager, new object[] { name });
        }
    }

    [CollectionDefinition("game", DisableParallelization = true)]
    public class GameCollection
    {
    }
}
