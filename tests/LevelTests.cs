using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace lolKitty
{
    [Collection("game")]
    public class LevelTests
    {
        static readonly TestGame game = TestGame.Instance;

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
            game.Play(level, trial: level < 3);
            game.Step(180);
            Assert.Equal("playing", game.State);
        }

        [Theory]
        [InlineData(1, 21)]
        [InlineData(2, 70)]
        [InlineData(4, 21)]
        [InlineData(5, 69)]
        public void KittyLandsAndWalksToTheFinish(int level, int floorRow)
        {
            Land(level, floorRow);
            Assert.True(Walk(1, () => game.State == "stats_overlay", 40000, fire: true));
        }

        [Fact]
        public void GnomeFallsToTheKittysGunFromLevel3sArenaFloorAndItsDeathOpensTheHoleToTheFinish()
        {
            Land(3, 66);
            EnemyGnome gnome = game.scene.mEnemyList.OfType<EnemyGnome>().Single();
            // Off the garden floor's edge, then straight down onto the arena floor, left of the
            // Gnome and facing it, through its trigger.
            Assert.True(Walk(1, () => !Grounded(), 300));
            Assert.True(game.StepUntil(Grounded, 300, false));
            Assert.Equal(2700, Kitty.getBoundingRect().Bottom);
            Assert.True(gnome.mActive);
            Assert.True(Kitty.getBoundingRect().Right < gnome.getBoundingRect().Left);
            Assert.Equal(Direction.Right, Kitty.mDirection);
            // X is held through its vulnerable windows, 22 s after it wakes and every 26 s after
            // that, and let go between them for the gun to reload. Its gnomes kill the kitty now
            // and then; it respawns on this spot.
            Shield shield = TestGame.Field<Shield>(gnome, "mShield");
            for (int i = 0; i < 8 * 1560 && shield.Functioning(); i++)
            {
                game.numLives = 9;
                game.SetPad(TestGame.Field<object>(gnome, "mGnomeState").ToString() == "vulnerable" ? Buttons.X : 0, Vector2.Zero);
                game.Step(1, false);
            }
            game.SetPad(0, Vector2.Zero);
            Assert.False(shield.Functioning());
            // Its box kills the kitty on touch until it has sunk below the floor.
            Assert.True(game.StepUntil(() => gnome.mOriginPosition.Y >= 2880, 600, false));
            ExitThenFinish(game.scene.mFriendlyList, 1136);
        }

        [Fact]
        public void TroysTriggerIsUpLevel6sStepsAndHisDeathOpensTheFinish()
        {
            Land(6, 40);
            EnemyTroy troy = game.scene.mEnemyList.OfType<EnemyTroy>().Single();
            Assert.True(Walk(1, () => troy.mActive, 1500));
            // His ledge, just right of his finish zone (x 4940 to 5140) and between his head's
            // centres for his two facings (x 5014, 5210), where he takes the hits either way.
            Assert.True(Walk(1, () => Grounded() && Kitty.getBoundingRect().Bottom == 1080 && Kitty.getBoundingRect().Left >= 5140, 300));
            Assert.InRange(Kitty.getBoundingRect().Center.X, 5014, 5210);
            Shoot(troy, 1350);
            ExitThenFinish(game.scene.mPropList, 5040);
        }

        [Fact]
        public void Level7sKittyFliesAndJalranoEndsTheGameAfterThirtySeconds()
        {
            game.Play(7, trial: false);
            float y = Kitty.mOriginPosition.Y;
            game.Hold(0, new Vector2(0, 1), 10);
            Assert.True(Kitty.mOriginPosition.Y < y - 40);
            Assert.True(game.StepUntil(() => game.scene.mState == SceneState.Complete, 31 * 60, false));
            // The last level's end leads to the ending instead of the stats overlay.
            game.Step(1, false);
            Assert.Equal("bsod", game.State);
        }

        static void Land(int level, int floorRow)
        {
            game.Play(level, trial: false);
            Assert.True(game.StepUntil(Grounded, 600, false));
            Assert.Equal(floorRow * 30, Kitty.getBoundingRect().Bottom);
        }

        static bool Grounded()
        {
            return TestGame.Field<bool>(Kitty, "mGrounded");
        }

        /// <summary>
        /// Holds the stick toward dir until the condition holds, pressing A when a step stops the
        /// kitty and, if asked, firing on the ground (the gun's kick in the air keeps it off a
        /// step), letting go of X now and then for the gun to reload. Enemies
        /// on the way kill the kitty more often than its 9 lives allow (level 4's two Jims and
        /// its falling Martins: 20 to 35 times), so the lives are kept up: it respawns and walks on.
        /// </summary>
        static bool Walk(int dir, Func<bool> until, int frames, bool fire = false)
        {
            float lastX = float.NaN;
            for (int i = 0; i < frames && !until() && game.State == "playing"; i++)
            {
                game.numLives = 9;
                bool blocked = Grounded() && Kitty.mOriginPosition.X == lastX && i % 2 == 0;
                lastX = Kitty.mOriginPosition.X;
                game.SetPad((blocked ? Buttons.A : 0) | (fire && Grounded() && i % 250 < 225 ? Buttons.X : 0), new Vector2(dir, 0));
                game.Step(1, false);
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
