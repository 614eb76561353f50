/*
 * Drives the shared TestGame through its registered states the way a player would: a test enters a
 * state or opens the menu, steps frames, presses pad buttons, then checks the state name, level
 * index, cues, save file or exit flag that result. Every test in the "game" collection uses one
 * game instance, so xUnit runs them one at a time and each test first sets what it depends on,
 * such as highestLevelReached, lives and the trial flag. Some tests also clear what they leave
 * behind, such as ExitRequested and the save file. StepUntilState and StepUntil return whether
 * their condition came true within a frame limit.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace lolKitty
{
    /// <summary>
    /// One test a job, played through the pad as a player would, in the states Game1 registers.
    /// </summary>
    [Collection("game")]
    public class JobTests
    {
        /// <summary>
        /// One instance for every test: fields set by one test stay set for the next, which is why
        /// the tests assign progress and lives themselves.
        /// </summary>
        readonly TestGame game = TestGame.Instance;

        [Fact]
        public void SplashesLeadToTheTitleWhereStartLocksThePad()
        {
            game.Enter("ww_splash");
            Assert.True(game.StepUntilState("splash_screen"));
            Assert.True(game.StepUntilState("title"));
            // After unlock no pad counts as the player's; stepping ten idle frames shows the title
            // does not claim one by itself.
            game.inputRegister.unlock();
            game.Step(10);
            Assert.False(game.inputRegister.isPadValid());
            // Only a Start press on the title binds the pad.
            game.Press(Buttons.Start);
            Assert.True(game.inputRegister.isPadValid());
        }

        [Fact]
        public void NewGamePlaysTheIntroThenLevelOne()
        {
            game.ToMenu(trial: true);
            game.Press(Buttons.A);
            // The title animation starts the lift's sound once, however long its frame lasts.
            HashSet<Cue> lift = new HashSet<Cue>();
            // Because the cues go into a set, Assert.Single passes only if one distinct cue object
            // was collected, however many frames it was seen on.
            Assert.True(game.StepUntil(() => game.State == "story_intro", 3600, "intro_elevator", lift));
            Assert.Single(lift);
            game.Press(Buttons.A);
            Assert.True(game.StepUntilState("playing"));
            // Levels are counted from 1, so the intro leads to index 1.
            Assert.Equal(1, game.getLevelIndex());
        }

        [Fact]
        public void BBacksOutOfLevelSelect()
        {
            game.ToMenu(trial: true);
            // Index 1 is the level select; m_showB being set shows its back prompt is up.
            game.MenuDown(1);
            game.Press(Buttons.A);
            Assert.True(game.m_showB);
            game.Press(Buttons.B);
            Assert.False(game.m_showB);
            Assert.Equal("title", game.State);
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 3)]
        public void LevelSelectOpensOnlyTheRowsBelowTheHighestReached(bool trial, int highest)
        {
            // The trial is given progress 7 to show its cap of two rows holds whatever was
            // reached; the full version is given 3, so six presses down from the first row stop on
            // row 3.
            game.highestLevelReached = trial ? 7 : highest;
            game.ToMenu(trial);
            game.MenuDown(1);
            game.Press(Buttons.A);
            // The cursor stops on the last open row: in the trial only the first two can open.
            game.MenuDown(6);
            game.Press(Buttons.A);
            Assert.True(game.StepUntilState("playing"));
            Assert.Equal(highest, game.getLevelIndex());
        }

        [Theory]
        [InlineData(2, "credits")]
        [InlineData(3, "instructions")]
        public void CreditsAndInstructionsGoBackWithB(int item, string state)
        {
            game.ToMenu(trial: true);
            // Items counted from 0: new game, level select, credits at 2, instructions at 3.
            game.MenuDown(item);
            game.Press(Buttons.A);
            Assert.Equal(state, game.State);
            game.Press(Buttons.B);
            Assert.Equal("title", game.State);
        }

        [Fact]
        public void ExitEndsTheGame()
        {
            game.ToMenu(trial: true);
            // Item 4 is exit.
            game.MenuDown(4);
            game.Press(Buttons.A);
            Assert.True(game.ExitRequested);
            // Cleared so the shared game does not carry the exit request into later tests.
            game.ExitRequested = false;
        }

        [Fact]
        public void JukeboxPlaysTheChosenTrackAndBRestartsTheTitleMusic()
        {
            // Full version with progress 7 before the menu opens, so item 5 is reached.
            game.highestLevelReached = 7;
            game.ToMenu(trial: false);
            game.MenuDown(5);
            game.Press(Buttons.A);
            // Entering the jukebox drops the title's cue reference rather than keeping it playing.
            Assert.Null(game.titleScreen.mCue);
            game.MenuDown(2);
            game.Press(Buttons.A);
            Assert.True(TestGame.Field<Cue>(game.CurrentState, "m_musicCue").IsPlaying);
            game.Press(Buttons.B);
            Assert.True(game.titleScreen.mCue.IsPlaying);
            // Either flag is accepted because a stopped cue can still be stopping on this frame.
            Assert.True(TestGame.Field<Cue>(game.CurrentState, "m_musicCue").IsStopping || TestGame.Field<Cue>(game.CurrentState, "m_musicCue").IsStopped);
        }

        [Fact]
        public void LoadingScreenShowsWhileTheLevelBuilds()
        {
            // Lives and level are set before the load state is entered, since it builds whatever
            // level index is current.
            game.numLives = 9;
            game.setLevelIndex(1);
            game.Enter("load_level");
            Assert.NotNull(TestGame.Field<Texture2D>(game.CurrentState, "m_instructionsTexture"));
            // The level is built on its own thread, not the one stepping the game, so the loading
            // screen keeps drawing.
            Assert.NotEqual(Thread.CurrentThread, TestGame.Field<Thread>(game.CurrentState, "m_loadThread"));
            Assert.True(game.StepUntilState("playing", 1200));
            Assert.Equal(SceneState.Playing, game.scene.mState);
        }

        [Fact]
        public void XSpinsTheGunUpAndLettingGoWindsItDownOnce()
        {
            game.Play(1, trial: true);
            game.SetPad(Buttons.X, Vector2.Zero);
            game.Step(120);
            game.SetPad(0, Vector2.Zero);
            HashSet<Cue> windDown = new HashSet<Cue>();
            // The condition never holds, so exactly 60 frames are stepped while wind-down cues are
            // collected; one means it started once.
            game.StepUntil(() => false, 60, "minigun_winddown", windDown);
            Assert.Single(windDown);
        }

        [Fact]
        public void StartPausesThePlayAndResumesIt()
        {
            game.Play(1, trial: true);
            game.Step(60);
            game.Press(Buttons.Start);
            Assert.Equal("pause", game.State);
            Vector2 frozen = game.Kitty.mOriginPosition;
            // Holding right for 30 frames while paused must leave the kitty where it stood.
            game.Hold(0, new Vector2(1, 0), 30);
            Assert.Equal(frozen, game.Kitty.mOriginPosition);
            game.Press(Buttons.Start);
            Assert.Equal("playing", game.State);
            game.Hold(0, new Vector2(1, 0), 30);
            Assert.True(game.Kitty.mOriginPosition.X > frozen.X);
        }

        [Fact]
        public void FinishingALevelShowsTheStatsSavesAndLoadsTheNext()
        {
            // Progress 1, so finishing level 1 raises it to 2, the value checked in the save file.
            game.highestLevelReached = 1;
            game.Play(1, trial: false);
            // Forcing the scene to complete skips playing the level through.
            game.scene.mState = SceneState.Complete;
            Assert.True(game.StepUntilState("stats_overlay"));
            game.Press(Buttons.A);
            Assert.True(game.StepUntilState("playing", 1200));
            Assert.Equal(2, game.getLevelIndex());
            using (BinaryReader reader = new BinaryReader(File.OpenRead(game.SaveFile)))
            {
                // The file's first Int32 is the highest level reached.
                Assert.Equal(2, reader.ReadInt32());
            }
            // Deleted so a later load does not pick up this progress.
            File.Delete(game.SaveFile);
        }

        [Fact]
        public void FinishingLevelTwoInTheTrialShowsTheTrialScreen()
        {
            game.Play(2, trial: true);
            game.scene.mState = SceneState.Complete;
            Assert.True(game.StepUntilState("stats_overlay"));
            game.Press(Buttons.A);
            Assert.Equal("trial_screen", game.State);
            // Neither X nor Start leaves the trial screen.
            game.Press(Buttons.X);
            game.Press(Buttons.Start);
            Assert.Equal("trial_screen", game.State);
        }

        [Fact]
        public void NoLivesLeftShowsGameOverThenTheTitle()
        {
            game.Play(1, trial: true);
            game.numLives = 0;
            // With no lives left game over must come within 10 frames, then the title within 600
            // without any input.
            Assert.True(game.StepUntilState("game_over", 10));
            Assert.True(game.StepUntilState("title", 600));
        }

        [Fact]
        public void FinishingLevelSevenShowsTheStopScreenThenTheTitle()
        {
            game.Play(7, trial: false);
            game.scene.mState = SceneState.Complete;
            Assert.True(game.StepUntilState("bsod", 10));
            game.Press(Buttons.Start);
            Assert.True(game.StepUntilState("title", 10));
        }

        [Fact]
        public void TheFullVersionSavesTheHighestLevelAndTheTrialSavesNothing()
        {
            game.ToMenu(trial: false);
            game.highestLevelReached = 5;
            // A save at 5, an overwrite to 1, then a load must bring back 5.
            game.save();
            game.highestLevelReached = 1;
            game.load();
            Assert.Equal(5, game.highestLevelReached);
            File.Delete(game.SaveFile);

            // With trial mode simulated, saveToFile reports failure and no file appears.
            Guide.SimulateTrialMode = true;
            Assert.False(game.saveSystem.saveToFile("lolkitty.dat", new SaveSystemBuffer(new MemoryStream())));
            Assert.False(File.Exists(game.SaveFile));
        }
    }
}
