/*
 * Checks the pieces the gameplay rests on one at a time: FrameMgr's frame stepping over a blank
 * sprite strip, AABB offsets and crouch resizing, ScreenMap reading tiles from a level file
 * written to the temp folder and pushing boxes out of them, MenuTool's search for an enabled item,
 * and SaveSystemBuffer. The frame tests feed fixed 0.1 s game times, and the asserted indices show
 * each tick moving one frame. The last three tests run real levels on the shared TestGame, adding
 * or finding enemies and stepping frames to watch interns patrol, Pats take hits and spat interns
 * come back.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace lolKitty
{
    /// <summary>
    /// The rules the jobs rest on: frame stepping, boxes and the push-out against tiles read from
    /// a level file, the menu's search for an enabled item, the save buffer, and the interns.
    /// </summary>
    [Collection("game")]
    public class RuleTests
    {
        /// <summary>
        /// Shared with the other collections' tests; the graphics device it owns is needed for the
        /// textures below.
        /// </summary>
        readonly TestGame game = TestGame.Instance;

        FrameMgr frames(int count, bool repeat)
        {
            // Builds a run of count frames, each 4 by 4 pixels, laid side by side on one texture
            // count * 4 wide.
            FrameMgr mgr = new FrameMgr();
            Texture2D sheet = new Texture2D(game.GraphicsDevice, count * 4, 4);
            mgr.LoadSpriteMap(new SpriteMap(SpriteModel.none, new Texture2D[] { sheet }, count, 4, 4), 10, repeat);
            return mgr;
        }

        static void tick(FrameMgr mgr, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                // Total time stays zero; only the 0.1 s elapsed time drives the run.
                mgr.update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1)));
            }
        }

        [Fact]
        public void ARepeatingRunWrapsAndANonRepeatingOneFinishesOnItsLastFrame()
        {
            FrameMgr loop = frames(3, true);
            tick(loop, 2);
            // Two ticks reach frame 2, whose origin is 2 * 4 = 8 pixels along the strip.
            Assert.Equal(new Vector2(8, 0), loop.getOrigin());
            tick(loop, 1);
            // The third tick wraps back to 0, and a repeating run never reports finished.
            Assert.Equal(0, loop.getCurrentIndex());
            Assert.False(loop.isFinished());

            FrameMgr once = frames(3, false);
            // Five ticks on three frames stop at the last index, 2, instead of wrapping.
            tick(once, 5);
            Assert.Equal(2, once.getCurrentIndex());
            Assert.True(once.isFinished());
            // Reversing and playing again restarts it backward; five ticks end at 0 and finished
            // again.
            once.reverseDir();
            once.play();
            Assert.False(once.isFinished());
            tick(once, 5);
            Assert.Equal(0, once.getCurrentIndex());
            Assert.True(once.isFinished());
        }

        [Fact]
        public void APlayRangeKeepsTheRunInsideIt()
        {
            // The gun: frames 9 to 12 loop while firing, 0 to 8 play backward to stow it.
            FrameMgr gun = frames(13, true);
            gun.setFrame(12);
            gun.setPlayRange(9, 12);
            tick(gun, 1);
            // From 12, the top of the range 9 to 12, one tick wraps to 9.
            Assert.Equal(9, gun.getCurrentIndex());
            gun.setRepeat(false);
            gun.setForwardDir(false);
            gun.setPlayRange(0, 8);
            tick(gun, 1);
            // From 9, outside the new range 0 to 8, one backward tick lands on 8.
            Assert.Equal(8, gun.getCurrentIndex());
            tick(gun, 8);
            Assert.Equal(0, gun.getCurrentIndex());
            // Reaching 0 is not yet finished; the flag is set on the tick after, when the run
            // tries to go past the end.
            Assert.False(gun.isFinished());
            tick(gun, 1);
            Assert.True(gun.isFinished());
            Assert.Equal(8, gun.getLastFrameIndex());
        }

        [Fact]
        public void ABoxTakesItsFacingsOffsetAndACrouchKeepsItsFeet()
        {
            AABB box = new AABB(new Vector2(0, 0), 40, 160, new Vector2(45, 30), new Vector2(55, 30), Direction.Left);
            box.setPosition(new Vector2(100, 200));
            // Facing left the box sits at the position plus (55, 30): (100 + 55, 200 + 30) = (155,
            // 230).
            Assert.Equal(new Rectangle(155, 230, 40, 160), box.getRect());
            box.flip(Direction.Right);
            // Facing right the other offset applies: (100 + 45, 200 + 30) = (145, 230).
            Assert.Equal(new Vector2(145, 230), box.getPosition());
            box.resizeHeight(110, 80);
            // The bottom stays at 230 + 160 = 390 while the height drops to 110.
            Assert.Equal(390, box.getRect().Bottom);
            box.flip(Direction.Left);
            // Flipping back keeps the crouch: top 390 - 110 = 280, left 155 again.
            Assert.Equal(new Rectangle(155, 280, 40, 110), box.getRect());
        }

        /// <summary>A one-screen level with a floor on row 20 and a wall in column 30.</summary>
        ScreenMap readLevel()
        {
            string tiles = "";
            for (int x = 0; x < 40; x++)
            {
                // The floor: all 40 columns of row 20, so its top edge is 20 * 30 = 600 px.
                tiles += "<Tile id=\"1\" type=\"1\"><Object/><index X=\"" + x + "\" Y=\"20\"></index><tileSheetRef X=\"0\" Y=\"0\"/></Tile>";
            }
            for (int y = 10; y < 20; y++)
            {
                // The wall: column 30 from row 10 to 19, spanning x 960 to 992 and y 300 to 600.
                tiles += "<Tile id=\"1\" type=\"1\"><Object/><index X=\"30\" Y=\"" + y + "\"></index><tileSheetRef X=\"0\" Y=\"0\"/></Tile>";
            }
            string path = Path.Combine(Path.GetTempPath(), "lolKittyTestLevel.xml");
            // Tiles go in the second of three layers; one screen of 1280 by 720 px with 32 by 30
            // px tiles.
            File.WriteAllText(path, "<Map><Level><level_mapSize X=\"1\" Y=\"1\"/><tilemap_tileSize X=\"40\" Y=\"24\"/><tilemap_pxSize X=\"1280\" Y=\"720\"/><tile_pxSize X=\"32\" Y=\"30\"/>"
                + "<ScreenMap><Screen><TileMap></TileMap><TileMap>" + tiles + "</TileMap><TileMap></TileMap></Screen></ScreenMap></Level></Map>");
            ScreenMap map = new ScreenMap();
            new MyReader().process(path, map);
            return map;
        }

        [Fact]
        public void TheReaderFillsTheListedTilesAndLeavesTheRestEmpty()
        {
            ScreenMap map = readLevel();
            // getTile takes pixel coordinates: (160, 600) falls in tile (5, 20).
            Tile floor = map.getTile(5 * 32, 20 * 30);
            Assert.Equal(1, floor.active);
            Assert.Equal(new Vector2(5, 20), floor.index);
            Assert.Equal(0, map.getTile(5 * 32, 19 * 30).active);
            Assert.Equal(new Vector2(1280, 720), map.level_pxSize);
        }

        [Fact]
        public void ABoxSinkingIntoTheFloorOrAWallIsPushedOutTheShorterWay()
        {
            ScreenMap map = readLevel();
            Vector2 correction = new Vector2();
            AABB box = new AABB(new Vector2(100, 600 - 150), 40, 160, new Vector2(), new Vector2(), Direction.Right);
            Assert.True(map.collision(box, ref correction));
            // The box spans y 450 to 610, 10 px into the floor's top at 600, but is 40 px deep
            // sideways, so it goes up 10.
            Assert.Equal(new Vector2(0, -10), correction);

            // x 960 - 34 = 926 puts the right edge at 966, 6 px into the wall; the bottom at 560
            // clears the floor.
            box.setPosition(new Vector2(30 * 32 - 34, 400));
            Assert.True(map.collision(box, ref correction));
            // 6 px left is shorter than any vertical way out of the wall's rows, so the push is
            // (-6, 0).
            Assert.Equal(new Vector2(-6, 0), correction);

            box.setPosition(new Vector2(100, 300));
            // At y 300 to 460 and x 100 to 140 no tile is touched.
            Assert.False(map.collision(box, ref correction));
        }

        [Fact]
        public void TheMenuCursorSkipsDisabledItemsAndFallsBackToTheFirst()
        {
            MenuTool menu = new MenuTool(game, Vector2.Zero, true, true);
            menu.addItem("A", null, true);
            menu.addItem("B", null, false);
            menu.addItem("C", null, true);
            menu.addItem("D", null, false);
            menu.setPosition(1);
            menu.searchForNextEnabled(1);
            // From the disabled B, forward lands on C and backward on A.
            Assert.Equal(2, menu.getIndex());
            menu.setPosition(1);
            menu.searchForNextEnabled(-1);
            Assert.Equal(0, menu.getIndex());
            // Past the last enabled item it turns back.
            menu.setPosition(3);
            menu.searchForNextEnabled(1);
            Assert.Equal(2, menu.getIndex());
            // With A and C also off no item is enabled, and the search settles on index 0.
            menu.setEnabled(0, false);
            menu.setEnabled(2, false);
            menu.searchForNextEnabled(1);
            Assert.Equal(0, menu.getIndex());
        }

        [Fact]
        public void TheSaveBufferHoldsOnlyWhatWasWritten()
        {
            MemoryStream stream = new MemoryStream();
            new BinaryWriter(stream).Write(6);
            SaveSystemBuffer buffer = new SaveSystemBuffer(stream);
            // One Int32 was written, so the buffer holds 4 bytes.
            Assert.Equal(4, buffer.m_dataLen);
            Assert.Equal(6, new BinaryReader(buffer.toMemoryStream()).ReadInt32());
        }
    
        [Fact]
        public void AnInternOnPatrolTurnsAtItsPoints()
        {
            game.Play(1, trial: true);
            // An intern patrolling between 450 and 800, added to a running level so the scene
            // updates it each frame.
            EnemyIntern intern = new EnemyIntern(new Vector2(500, 400), 1, 0, game.scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(450, 800));
            game.scene.mEnemyList.Add(intern);
            int left = int.MaxValue, right = int.MinValue;
            for (int i = 0; i < 600; i++)
            {
                game.Step(1, false);
                left = Math.Min(left, intern.getBoundingRect().Left);
                right = Math.Max(right, intern.getBoundingRect().Right);
            }
            // Its box reaches the points and at most 10 px past them before turning.
            Assert.InRange(left, 440, 450);
            Assert.InRange(right, 800, 810);
        }

        [Fact]
        public void APatTakesHitsFromTheSideItFacesAndNotFromBehind()
        {
            game.Play(2, trial: true);
            // The first Pat faces left, its head on that side.
            EnemyPat pat = game.scene.mEnemyList.OfType<EnemyPat>().First();
            Rectangle head = pat.getBoundingRect();
            int kills = game.scene.mProgress.mKillCount;
            // 300 px right of a left-facing head, the kitty stands behind it.
            game.Kitty.mOriginPosition = new Vector2(head.Right + 300, head.Top);
            game.Step(1, false);
            // The hit carries X 0 in both calls, so only where the kitty stands decides the side.
            pat.defaultResponse(new Vector2(0, head.Center.Y));
            Assert.Equal(kills, game.scene.mProgress.mKillCount);
            game.Kitty.mOriginPosition = new Vector2(head.Left - 300, head.Top);
            game.Step(1, false);
            pat.defaultResponse(new Vector2(0, head.Center.Y));
            Assert.Equal(kills + 1, game.scene.mProgress.mKillCount);
        }

        [Fact]
        public void APatSpitsInternsThatMeltAndAreSpatAgain()
        {
            game.Play(2, trial: true);
            // The Pat's first intern starts unspawned; it must be spat, melt away, then be spat
            // again.
            EnemyIntern first = game.scene.mEnemyList.OfType<EnemyPat>().First().mSpawnList[0];
            Assert.False(first.mAlive);
            Assert.True(game.StepUntil(() => first.mAlive, 600, false));
            Assert.True(game.StepUntil(() => !first.mAlive, 1200, false));
            Assert.True(game.StepUntil(() => first.mAlive, 1200, false));
        }
    }
}
