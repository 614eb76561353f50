using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Xunit.Abstractions;

namespace lolKitty
{
    [Collection("game")]
    public class LevelTests
    {
        static readonly TestGame game = TestGame.Instance;
        // The loading thread's Content.Load calls wait for the game thread, which MonoGame's own
        // loop serves with Threading.Run after each frame; TestGame.Step doesn't.
        static readonly MethodInfo serveLoadingThread = typeof(Game).Assembly
            .GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);
        ITestOutputHelper o;
        public LevelTests(ITestOutputHelper o) { this.o = o; }

        static PlayerKitty Kitty { get { return game.Kitty; } }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        public void LevelLoadsAndPlaysThreeSecondsWithItsSprites(int level)
        {
            Load(level);
            game.Step(180);
            Assert.Equal("playing", game.State);
        }

        [Theory]
        [InlineData(4, 21)]
        [InlineData(5, 69)]
        public void KittyLandsAndWalksToTheFinish(int level, int floorRow)
        {
            Land(level, floorRow);
            Assert.True(Walk(1, () => game.State == "stats_overlay", 8000, fire: true));
            o.WriteLine("lives " + game.numLives);
        }

        [Fact]
        public void GnomesTriggerIsBelowLevel3sFloorAndItsDeathOpensTheHoleToTheFinish()
        {
            Land(3, 66);
            EnemyGnome gnome = game.scene.mEnemyList.OfType<EnemyGnome>().Single();
            Assert.True(Walk(1, () => gnome.mActive, 300));
            Assert.True(Walk(1, Grounded, 300));
            // Only hits in its vulnerable window count, 22 s after it wakes.
            Assert.True(game.StepUntil(() => Field(gnome, "mGnomeState").ToString() == "vulnerable", 1500, false));
            o.WriteLine("lives " + game.numLives + " " + Kitty.getBoundingRect());
            Shoot(gnome, 500);
            Assert.True(game.StepUntil(() => gnome.mOriginPosition.Y >= 2880, 600, false));
            ExitThenFinish(game.scene.mFriendlyList, 1136);
            o.WriteLine("lives " + game.numLives);
        }

        [Fact]
        public void TroysTriggerIsUpLevel6sStepsAndHisDeathOpensTheFinish()
        {
            Land(6, 40);
            EnemyTroy troy = game.scene.mEnemyList.OfType<EnemyTroy>().Single();
            Assert.True(Walk(1, () => troy.mActive, 1500));
            // On his ledge just right of the finish zone, between the centres of his head's two
            // facings (x 5014, 5210), where his hit test counts the kitty's bullets either way.
            Assert.True(Walk(1, () => Grounded() && Kitty.getBoundingRect().Bottom == 1080 && Kitty.getBoundingRect().Left >= 5140, 300));
            o.WriteLine("lives " + game.numLives + " " + Kitty.getBoundingRect());
            Shoot(troy, 1350);
            ExitThenFinish(game.scene.mPropList, 5040);
        }

        [Fact]
        public void Level7sSpaceKittyFliesAndJalranoEndsTheGameAfterThirtySeconds()
        {
            Load(7);
            float y = Kitty.mOriginPosition.Y;
            game.Hold(0, new Vector2(0, 1), 10);
            Assert.True(Kitty.mOriginPosition.Y < y - 40);
            // Level 7 is the last, so its end leads to the ending rather than the stats overlay.
            Assert.True(game.StepUntil(() => game.State == "bsod", 30 * 60, false));
            Assert.Equal(SceneState.Complete, game.scene.mState);
            o.WriteLine("lives " + game.numLives);
        }

        /// <summary>game.Play, serving the loading thread; the trial is set off for levels 3 to 7.</summary>
        static void Load(int level)
        {
            game.ToMenu(level < 3);
            System.Console.Error.WriteLine($"DBG level {level} after ToMenu {game.State} scene={game.scene?.GetHashCode()}");
            game.numLives = 9;
            game.setLevelIndex(level);
            game.Enter("load_level");
            int n = 0;
            Assert.True(game.StepUntil(() => { serveLoadingThread.Invoke(null, null); n++; return game.State == "playing"; }, 1200));
            System.Console.Error.WriteLine($"DBG level {level} playing after {n} scene={game.scene?.GetHashCode()} player={game.scene?.mPlayer?.mOriginPosition}");
        }

        static void Land(int level, int floorRow)
        {
            Load(level);
            Assert.True(game.StepUntil(Grounded, 600, false));
            Assert.Equal(floorRow * 30, Kitty.getBoundingRect().Bottom);
        }

        static string lastState; static object lastScene;
        static bool Grounded()
        {
            if (game.State != lastState || game.scene != lastScene) { System.Console.Error.WriteLine($"DBG state {lastState}->{game.State} scene {game.scene?.GetHashCode()} idx {game.getLevelIndex()} thread {game.CurrentState.GetType().Name}"); lastState = game.State; lastScene = game.scene; }
            return (bool)Field(Kitty, "mGrounded");
        }

        static object Field<T>(T obj, string name)
        {
            return typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Holds the stick toward dir until the condition holds, pressing A when a step stops the
        /// kitty and, if asked, firing with X let go now and then for the gun to reload its clip.
        /// </summary>
        static bool Walk(int dir, Func<bool> until, int frames, bool fire = false)
        {
            float lastX = float.NaN; string lastKs = "";
            for (int i = 0; i < frames && !until(); i++)
            {
                bool blocked = Grounded() && Kitty.mOriginPosition.X == lastX && i % 2 == 0;
                lastX = Kitty.mOriginPosition.X;
                game.SetPad((blocked ? Buttons.A : 0) | (fire && i % 250 < 225 ? Buttons.X : 0), new Vector2(dir, 0));
                game.Step(1, false);
                if (Field(Kitty, "mKittyState").ToString() == "Death" && lastKs != "Death") foreach (var e in game.scene.mEnemyList) if (Math.Abs(e.mOriginPosition.X - Kitty.mOriginPosition.X) < 900) System.Console.Error.WriteLine($"DBG   {e.GetType().Name} {e.mOriginPosition} {e.getBoundingRect()} act {e.mActive} alive {e.mAlive} kitty {Kitty.getBoundingRect()}");
                lastKs = Field(Kitty, "mKittyState").ToString();
                if (i % 30 == 0) System.Console.Error.WriteLine($"DBG {i} {Kitty.mOriginPosition} lives {game.numLives} ks {Field(Kitty, "mKittyState")} gun {Field(Kitty, "mGunState")} {Field(Kitty, "mAmmoState")} {Field(Kitty, "mAmmo")}");
            }
            game.SetPad(0, Vector2.Zero);
            return until();
        }

        /// <summary>Hits the boss as each of the kitty's bullets does.</summary>
        static void Shoot(Actor boss, int bullets)
        {
            for (int i = 0; i < bullets; i++)
            {
                boss.defaultResponse(new Vector2(0, Kitty.getBoundingRect().Center.Y));
            }
        }

        /// <summary>The boss's death put up its exit sign; walking toward x then ends the level.</summary>
        static void ExitThenFinish(List<Actor> signs, float x)
        {
            game.Step(2, false);
            Assert.True(signs.OfType<UpDownExit>().Single().mVisible);
            Assert.Equal(SceneState.Playing, game.scene.mState);
            Assert.True(Walk(Math.Sign(x - Kitty.getBoundingRect().Center.X), () => game.State == "stats_overlay", 600));
        }
    }
}
