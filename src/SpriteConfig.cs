/*
 * Builds and registers the game's animations. Each public load method reads texture assets through
 * the ContentManager and wraps them into a SpriteMap, together with an integer count, a width, a
 * height and sometimes two Vector2 values. It then stores that map in the SpriteMapRegister under
 * a SpriteModel key. The two references passed to the constructor are the only state, and every
 * loader writes into that one shared register, so the caller decides which groups are loaded by
 * choosing which methods to call. loadCollectables and loadKats take a level number and register
 * only the entry for that level, while the other loaders add a fixed set each time they run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace lolKitty
{
    // Class used to create every SpriteMap/SpriteModel pairing
    internal class SpriteConfig
    {
        // Reference to the file's master ContentManager
        ContentManager content;
        //Reference to the file's master SpriteRegister
        SpriteMapRegister reg;

        // Constructor saving the reference to the Main's Content Manager
        public SpriteConfig(ContentManager Content, SpriteMapRegister Reg)
        {
            // The ContentManager is only kept here, not used. No asset is read until a load method
            // runs, so textures are loaded only when their group is asked for. If null is passed,
            // nothing fails yet; a NullReferenceException appears later, at the first content.Load
            // call.
            content = Content;
            // Every load method adds to this register instead of returning its maps, so all
            // results land in the register passed in. Calling a loader twice, or sharing one
            // register between several SpriteConfig instances, sends repeated add calls with the
            // same SpriteModel keys, and the register's add method decides what happens then.
            reg = Reg;
        }
        // #1, 42: BlueBH
        public void loadPortalBlue()
        {
            // Both sheets are loaded in array order before the SpriteMap is built. The same
            // SpriteModel value is passed as the register key and as the map's first argument, so
            // the map carries its own key. ContentManager.Load returns the already loaded texture
            // when an asset name has been read before. It throws a ContentLoadException when the
            // asset is missing, which stops this method before anything is registered.
            reg.add(SpriteModel.portalB, new SpriteMap(SpriteModel.portalB, new Texture2D[2] { content.Load<Texture2D>("sprite/B_blackHole_1-5_308x308"), content.Load<Texture2D>("sprite/B_blackHole_6-8_308x308") }, 9, 308, 308));
        }

        // #2, 41: OrangeBH
        public void loadPortalOrange()
        {
            // Same shape as the blue portal: two sheets, count 9, 308 by 308, differing only in
            // key and asset names. A change to one portal's count or size leaves the two portals
            // different unless it is made to both.
            reg.add(SpriteModel.portalO, new SpriteMap(SpriteModel.portalO, new Texture2D[2] { content.Load<Texture2D>("sprite/O_blackHole_1-5_308x308"), content.Load<Texture2D>("sprite/O_blackHole_6-8_308x308") }, 9, 308, 308));
        }

        // #3, 42: Foreman
        public void loadForemanSign()
        {
            // A single texture with count 2 and a 508 by 300 size. Unlike the portals, the array
            // holds just one sheet, so this map is given only that one texture to work from.
            reg.add(SpriteModel.foremanSign, new SpriteMap(SpriteModel.foremanSign, new Texture2D[1] { content.Load<Texture2D>("sprite/Sign_0-1_508x300") }, 2, 508, 300));
        }

        // #4-#8: Corey the Cat
        public void loadKitty()
        {
            // #4:Walking
            reg.add(SpriteModel.kittyWalk, new SpriteMap(SpriteModel.kittyWalk, new Texture2D[2] { content.Load<Texture2D>("sprite/KittyWalk_0-13_144x192"), content.Load<Texture2D>("sprite/KittyWalk_14-16_144x192") }, 17, 144, 192));

            //#5: Idle
            reg.add(SpriteModel.kittyIdle, new SpriteMap(SpriteModel.kittyIdle, new Texture2D[6] { content.Load<Texture2D>("sprite/KittyIdle_0-13_144x192"),
                content.Load<Texture2D>("sprite/KittyIdle_14-27_144x192"),
                content.Load<Texture2D>("sprite/KittyIdle_28-41_144x192"),
                content.Load<Texture2D>("sprite/KittyIdle_42-53_144x192"),
                content.Load<Texture2D>("sprite/KittyIdle_54-66_144x192"),
                content.Load<Texture2D>("sprite/KittyIdle_67-74_144x192")
            }, 75, 144, 192));

            // #6: Jumping
            reg.add(SpriteModel.kittyJump, new SpriteMap(SpriteModel.kittyJump, new Texture2D[1] { content.Load<Texture2D>("sprite/KittyJump_0-2_144x192") }, 3, 144, 192));

            // #7: Falling
            reg.add(SpriteModel.kittyFall, new SpriteMap(SpriteModel.kittyFall, new Texture2D[1] { content.Load<Texture2D>("sprite/KittyFall_0-2_144x192") }, 3, 144, 192));

            // #8: Crouch
            reg.add(SpriteModel.kittyCrouch, new SpriteMap(SpriteModel.kittyCrouch, new Texture2D[1] { content.Load<Texture2D>("sprite/KittyCrouch_0-0_144x192") }, 1, 144, 192));

            // #9: Death
            reg.add(SpriteModel.kittyDeath, new SpriteMap(SpriteModel.kittyDeath, new Texture2D[2] { content.Load<Texture2D>("sprite/KittyDeath_0-8_216x192"), content.Load<Texture2D>("sprite/KittyDeath_9-10_216x192") }, 11, 216, 192));

            //#40: Shooting
            reg.add(SpriteModel.gunBurst, new SpriteMap(SpriteModel.gunBurst, new Texture2D[2] { content.Load<Texture2D>("sprite/Gun_0-8_220x100"),
                content.Load<Texture2D>("sprite/Gun_9-12_220x100")
            }, 13, 220, 100));

        }
        // #10-#13: Jim the Balrog
        public void loadJim()
        {
            //#10 Walking
            reg.add(SpriteModel.jimWalk, new SpriteMap(SpriteModel.jimWalk, new Texture2D[8] { content.Load<Texture2D>("sprite/JimWalk_0-5_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_6-11_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_12-17_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_18-23_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_24-29_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_30-35_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_36-41_324x312"),
                content.Load<Texture2D>("sprite/JimWalk_42-43_324x312")
            }, 44, 324, 312));

            // #11 Attack
            reg.add(SpriteModel.jimFire, new SpriteMap(SpriteModel.jimFire, new Texture2D[1] { content.Load<Texture2D>("sprite/JimAttack_0-1_324x312") }, 2, 324, 312));

            // #12 Death
            reg.add(SpriteModel.jimDeath, new SpriteMap(SpriteModel.jimDeath, new Texture2D[2] { content.Load<Texture2D>("sprite/JimDeath_0-5_324x312"), content.Load<Texture2D>("sprite/JimDeath_6-9_324x312") }, 10, 324, 312));

            // #13 Ball Projectile
            reg.add(SpriteModel.jimBall, new SpriteMap(SpriteModel.jimBall, new Texture2D[1] { content.Load<Texture2D>("sprite/JimBall_0-2_156x80") }, 3, 156, 80));

            // #41 Burst
            reg.add(SpriteModel.jimBallBurst, new SpriteMap(SpriteModel.jimBallBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Jburst_0-9_74x76") }, 10, 74, 76, new Vector2(90f, 0f), new Vector2(-7f, 0f)));
        }

        // #14-#17: Ian the Intern
        public void loadIntern()
        {
            //#14 Walking
            reg.add(SpriteModel.internWalk, new SpriteMap(SpriteModel.internWalk, new Texture2D[2] { content.Load<Texture2D>("sprite/InternWalk_0-7_240x192"), content.Load<Texture2D>("sprite/InternWalk_8-13_240x192") }, 14, 240, 192));
            //#15 Death
            reg.add(SpriteModel.internDeath, new SpriteMap(SpriteModel.internDeath, new Texture2D[2] { content.Load<Texture2D>("sprite/InternDeath_0-7_240x192"),
                content.Load<Texture2D>("sprite/InternDeath_8-9_240x192")
            },10, 240, 192));
            //#16 Melting
            reg.add(SpriteModel.internMelt, new SpriteMap(SpriteModel.internMelt, new Texture2D[4] { content.Load<Texture2D>("sprite/InternMelt_0-7_240x192"),
                content.Load<Texture2D>("sprite/InternMelt_8-15_240x192"),
                content.Load<Texture2D>("sprite/InternMelt_16-23_240x192"),
                content.Load<Texture2D>("sprite/InternMelt_24-29_240x192")
            }, 30, 240, 192));
        }

        //#17-#20: Pat the Dog
        public void loadPatrick()
        {
            //#17 Idle
            reg.add(SpriteModel.patrickBodyIdle, new SpriteMap(SpriteModel.patrickBodyIdle, new Texture2D[3] { content.Load<Texture2D>("sprite/PatrickBlink_0_8_208x384"),
            content.Load<Texture2D>("sprite/PatrickBlink_9_17_208x384"),
            content.Load<Texture2D>("sprite/PatrickBlink_18_22_208x384")
            }, 23, 208, 384));
           // #18 Spawn
            reg.add(SpriteModel.patrickSpawnerSpawn, new SpriteMap(SpriteModel.patrickSpawnerSpawn, new Texture2D[5] { content.Load<Texture2D>("sprite/PatrickSpawn_0-4_360x384"),
            content.Load<Texture2D>("sprite/PatrickSpawn_5-9_360x384"),
            content.Load<Texture2D>("sprite/PatrickSpawn_10-14_360x384"),
            content.Load<Texture2D>("sprite/PatrickSpawn_15-19_360x384"),
            content.Load<Texture2D>("sprite/PatrickSpawn_20-22_360x384")
            }, 23, 360, 384));
            // #19 Death
            reg.add(SpriteModel.patrickBodyDead, new SpriteMap(SpriteModel.patrickBodyDead, new Texture2D[1] { content.Load<Texture2D>("sprite/PatrickDeath_0_8_208_384") }, 9, 208, 384));
        }

        //#21-#24: Sandra the Elf
        public void loadSandra()
        {
            //#21 Walk
            reg.add(SpriteModel.sandraWalk, new SpriteMap(SpriteModel.sandraWalk, new Texture2D[3] { content.Load<Texture2D>("sprite/SandraWalk_0-4_360x360"),
            content.Load<Texture2D>("sprite/SandraWalk_5-9_360x360"),
            content.Load<Texture2D>("sprite/SandraWalk_10-14_360x360") }, 15, 360, 360));

            // #22 Attack
            reg.add(SpriteModel.sandraFire, new SpriteMap(SpriteModel.sandraFire, new Texture2D[1] { content.Load<Texture2D>("sprite/SandraAttack_0_1_360x360") }, 2, 360, 360));

            // #23 Death
            reg.add(SpriteModel.sandraDeath, new SpriteMap(SpriteModel.sandraDeath, new Texture2D[2] { content.Load<Texture2D>("sprite/SandraDeath_0-4_360x360"),
            content.Load<Texture2D>("sprite/SandraDeath_5-6_360x360") }, 7, 360, 360));

            // #24 Ball Projectile
            reg.add(SpriteModel.sandraBall, new SpriteMap(SpriteModel.sandraBall, new Texture2D[1] { content.Load<Texture2D>("sprite/SandraBall_0-2_168x56") }, 3, 56, 56));

            // #42 Burst
            reg.add(SpriteModel.sandraBallBurst, new SpriteMap(SpriteModel.sandraBallBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/SBurst_0-9_74x76") }, 10, 74, 76));

        }
        //#25-#28: Troy the Werewolf
        public void loadTroy()
        {
            //#25 Idle
            reg.add(SpriteModel.troyIdle, new SpriteMap(SpriteModel.troyIdle, new Texture2D[10] { content.Load<Texture2D>("sprite/TroyIdle_0-2_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_3-5_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_6-8_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_9-11_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_12-14_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_15-17_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_18-20_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_21-23_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_24-26_600x660"),
            content.Load<Texture2D>("sprite/TroyIdle_27-28_600x660")
            }, 29, 600, 660));

            //#26 Attack
            reg.add(SpriteModel.troyAttack, new SpriteMap(SpriteModel.troyAttack,
new Texture2D[14] { content.Load<Texture2D>("sprite/TroyAttack_0-2_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_3-5_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_6-8_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_9-11_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_12-14_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_15-17_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_18-20_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_21-23_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_24-26_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_27-29_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_30-32_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_33-35_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_36-38_680x668"),
content.Load<Texture2D>("sprite/TroyAttack_39-40_680x668"),}, 41, 680, 668, new Vector2(-70,-8), new Vector2(-10,-8)));

            //#27 Death
            reg.add(SpriteModel.troyDeath, new SpriteMap(SpriteModel.troyDeath, new Texture2D[1] { content.Load<Texture2D>("sprite/TroyDeath_0-2_600x660") }, 3, 600, 660));

            //#28 Table Break
            reg.add(SpriteModel.troysDesk, new SpriteMap(SpriteModel.troysDesk, new Texture2D[1] { content.Load<Texture2D>("sprite/TableBreak_0-1_356x236") }, 2, 356, 236));

            // #45 Pizza Projectile
            reg.add(SpriteModel.fallingTileBig, new SpriteMap(SpriteModel.fallingTileBig, new Texture2D[1] { content.Load<Texture2D>("image/troyProjectile_128x120")}, 1, 128, 120));

            // #45 flashy
            reg.add(SpriteModel.fallingTileSmall, new SpriteMap(SpriteModel.fallingTileSmall, new Texture2D[1] { content.Load<Texture2D>("image/troyProjectile_64x60") }, 1, 64, 60));

            // #41 Burst
            reg.add(SpriteModel.jimBallBurst, new SpriteMap(SpriteModel.jimBallBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Jburst_0-9_74x76") }, 10, 74, 76, new Vector2(-7f, 0f), new Vector2(90f, 0f)));
        }

        //#29-#32: Martin the Vampire
        public void loadMartin()
        {
            //#29 Walk
            reg.add(SpriteModel.martinWalk, new SpriteMap(SpriteModel.martinWalk, new Texture2D[6] { content.Load<Texture2D>("sprite/MartinWalk_0-4_360x400"),
            content.Load<Texture2D>("sprite/MartinWalk_5-9_360x400"),
            content.Load<Texture2D>("sprite/MartinWalk_10-14_360x400"),
            content.Load<Texture2D>("sprite/MartinWalk_15-19_360x400"),
            content.Load<Texture2D>("sprite/MartinWalk_20-24_360x400"),
            content.Load<Texture2D>("sprite/MartinWalk_25-27_360x400")
            }, 28, 360, 400));

            //#30 Death
            reg.add(SpriteModel.martinDeath, new SpriteMap(SpriteModel.martinDeath, new Texture2D[2] { content.Load<Texture2D>("sprite/MartinDeath_0-4_360x400"), 
            content.Load<Texture2D>("sprite/MartinDeath_5-9_360x400")}, 10, 360, 400, new Vector2(110f, 0f), new Vector2(-136f,0f)));
        }

        //#33-#34: Podgy the Chef
        public void loadPodgy()
        {
            //#33 Idle
            reg.add(SpriteModel.podgyIdle, new SpriteMap(SpriteModel.podgyIdle, new Texture2D[1] { content.Load<Texture2D>("sprite/PodgyIdle_0-7_144x144") }, 8, 144, 144));

            //#34 Bag
            reg.add(SpriteModel.podgyBagged, new SpriteMap(SpriteModel.podgyBagged, new Texture2D[1] { content.Load<Texture2D>("sprite/PodgyBag_0-0_144x144") }, 1, 144, 144));
        }

        //#35 - #39: Gnome
        public void loadGnome()
        {
            // #35 Idle
            reg.add(SpriteModel.gnomeIdle, new SpriteMap(SpriteModel.gnomeIdle, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GGIdle_0_484x720")
            }, 1, 484, 720 ));

            // #36 Hit
            reg.add(SpriteModel.gnomeHit, new SpriteMap(SpriteModel.gnomeHit, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GGHit_0_484x720")
            }, 1, 484, 720));

            // #37 Death
            reg.add(SpriteModel.gnomeDeath, new SpriteMap(SpriteModel.gnomeDeath, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GGDeath_0_484x720")
            }, 1, 484, 720));

            // #38 Attack
            reg.add(SpriteModel.gnomeAttack, new SpriteMap(SpriteModel.gnomeAttack, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GnomeAttack_0-0_484x720")
            }, 1, 484, 720));

            // #46 Shovel
            reg.add(SpriteModel.gnomeSpade, new SpriteMap(SpriteModel.gnomeSpade, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GnomeShovel_0-3_512x524")
            }, 4, 512, 524));

            // #47 Platform
            reg.add(SpriteModel.mexicanGnome, new SpriteMap(SpriteModel.mexicanGnome, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GGproFloor_0-4_80x128")
            }, 5, 80, 128));

            // #48 GoblinProj
            reg.add(SpriteModel.gnome, new SpriteMap(SpriteModel.gnome, new Texture2D[1] {
                content.Load<Texture2D>("sprite/downGGprojectile_0_80x128")
            }, 1, 80, 128));

            // #41 Burst
            reg.add(SpriteModel.jimBallBurst, new SpriteMap(SpriteModel.jimBallBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Jburst_0-9_74x76") }, 10, 74, 76, new Vector2(-7f, 0f), new Vector2(90f, 0f)));
        }

        //#49 - #55: JalranoRun
        public void loadJalrano()
        {
            // #49 Body
            reg.add(SpriteModel.jalranoBody, new SpriteMap(SpriteModel.jalranoBody, new Texture2D[1] {
                content.Load<Texture2D>("sprite/JalranoBody_0-0_628x480")
            }, 1, 628, 480));

            // #50 Hat
            reg.add(SpriteModel.jalranoHat, new SpriteMap(SpriteModel.jalranoHat, new Texture2D[1] {
                content.Load<Texture2D>("sprite/JalranoHat_0-8_176x196")
            }, 9, 176, 196));

            // #51 MouthFull
            reg.add(SpriteModel.jalranoFaceM, new SpriteMap(SpriteModel.jalranoFaceM, new Texture2D[1] {
                content.Load<Texture2D>("sprite/JalranoMhead_0-9_188x232")
            }, 10, 188, 232));

            // #52 Bface
            reg.add(SpriteModel.jalranoFaceB, new SpriteMap(SpriteModel.jalranoFaceB, new Texture2D[2] {
                content.Load<Texture2D>("sprite/JalranoBface_0-6_280x180"),
                content.Load<Texture2D>("sprite/JalranoBface_7-9_280x180")
            }, 10, 280, 180));

            // #53 Cface
            reg.add(SpriteModel.jalranoFaceC, new SpriteMap(SpriteModel.jalranoFaceC, new Texture2D[2] {
                content.Load<Texture2D>("sprite/JalranoCface_0-7_228x268"),
                content.Load<Texture2D>("sprite/JalranoCface_8-9_228x268"),
            }, 10, 228, 268));

            // #54 Tface
            reg.add(SpriteModel.jalranoFaceT, new SpriteMap(SpriteModel.jalranoFaceT, new Texture2D[2] {
                content.Load<Texture2D>("sprite/JalranoTface_0_5_294x172"),
                content.Load<Texture2D>("sprite/JalranoTface_6_9_294x172")
            }, 10, 294, 172));

            // #55 BallProjectile
            reg.add(SpriteModel.bBall, new SpriteMap(SpriteModel.bBall, new Texture2D[1] {
                content.Load<Texture2D>("sprite/BlueBall_0-1_64x64")
            }, 2, 64, 64));

            // #41 Burst
            reg.add(SpriteModel.bBurst, new SpriteMap(SpriteModel.bBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Bburst_0-9_74x76") }, 10, 74, 76));

            // #60 Ball snake
            reg.add(SpriteModel.cBall, new SpriteMap(SpriteModel.cBall, new Texture2D[1] {
                content.Load<Texture2D>("sprite/CyanBall_0-1_64x64")
            }, 2, 64, 64));

            // #61 Burst
            reg.add(SpriteModel.cBurst, new SpriteMap(SpriteModel.cBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Burst_0-9_74x76") }, 10, 74, 76));

            // #62 Purple ball
            reg.add(SpriteModel.pBall, new SpriteMap(SpriteModel.pBall, new Texture2D[1] {
                content.Load<Texture2D>("sprite/PurpleBall_0-1_64x64")
            }, 2, 64, 64));

            // #63 Burst
            reg.add(SpriteModel.pBurst, new SpriteMap(SpriteModel.pBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Pburst_0-9_74x76") }, 10, 74, 76));

            // #64 Green fog
               reg.add(SpriteModel.gBall, new SpriteMap(SpriteModel.gBall, new Texture2D[1] {
                content.Load<Texture2D>("sprite/GreenBall_0-1_64x64")
            }, 2, 64, 64));

            // #65 Burst
            reg.add(SpriteModel.gBurst, new SpriteMap(SpriteModel.gBurst, new Texture2D[1] { content.Load<Texture2D>("sprite/Gburst_0-9_74x76") }, 10, 74, 76));
        }

        //#58-#59: Collect and Kat spawn
        public void loadCollectables(int levelIndex)
        {
            // The level number picks which single collectable animation is registered. Levels 1 to
            // 6 are handled.
            // Any value outside 1 to 6 matches no case, so no collectable is registered and only
            // the pickup below is added.
            switch(levelIndex)
            {
                // Slice Of Cake
                case 1:
                    // Level 1 registers the cake under its own key. Every collectable case uses
                    // count 20 and a 32 by 32 size, so the six cases differ only in key and asset
                    // name. For example, loadCollectables(1) adds collectCake and then
                    // collectPickup, giving two new entries.
                    reg.add(SpriteModel.collectCake, new SpriteMap(SpriteModel.collectCake, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectCake_0-19_32x32") }, 20, 32, 32));
                    // C# forbids falling through from one non-empty case into the next, so each
                    // case ends in break and at most one collectable is added per call.
                    break;

                // KFC
                case 2:
                    // Level 2 adds collectKFC. Because it sits inside its own case, a run that
                    // never calls this method with 2 never reads this texture.
                    reg.add(SpriteModel.collectKFC, new SpriteMap(SpriteModel.collectKFC, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectKFC_0-19_32x32") }, 20, 32, 32));
                    // Ends case 2, so control goes straight to the pickup registration after the
                    // switch.
                    break;
                // Carrot
                case 3:
                    // Level 3 adds collectCarrot with the same 20 count and 32 by 32 layout as the
                    // other collectables.
                    reg.add(SpriteModel.collectCarrot, new SpriteMap(SpriteModel.collectCarrot, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectCarrot_0-19_32x32") }, 20, 32, 32));
                    // Ends case 3; the compiler rejects a case section that can run into the next
                    // one.
                    break;

                // Martini
                case 4:
                    // Level 4 adds collectMartini. The level number is the only input that selects
                    // it, so a caller wanting this texture must pass 4.
                    reg.add(SpriteModel.collectMartini, new SpriteMap(SpriteModel.collectMartini, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectMartini_0-19_32x32") }, 20, 32, 32));
                    // Ends case 4 and leaves the switch for the shared pickup line.
                    break;

                // Apple
                case 5:
                    // Level 5 adds collectApple under its own key, with the same layout as cases 1
                    // to 4.
                    reg.add(SpriteModel.collectApple, new SpriteMap(SpriteModel.collectApple, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectApple_0-19_32x32") }, 20, 32, 32));
                    // Ends case 5 and skips case 6.
                    break;

                // Lightbulb
                case 6:
                    // Level 6 adds collectBulb, the highest level this switch handles. A call with
                    // 7 or more, zero or a negative number skips every case.
                    reg.add(SpriteModel.collectBulb, new SpriteMap(SpriteModel.collectBulb, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectBulb_0-19_32x32") }, 20, 32, 32));
                    // Ends case 6, the last case; with no default branch, nothing else in the
                    // switch can run.
                    break;
            }

            // This line sits after the switch rather than inside it, so the pickup animation
            // (count 5, 32 by 32) is registered on every call whatever the level. Calling
            // loadCollectables for two levels adds both collectables but sends collectPickup to
            // add twice.
            reg.add(SpriteModel.collectPickup, new SpriteMap(SpriteModel.collectPickup, new Texture2D[1] { content.Load<Texture2D>("sprite/CollectPickUp_0-4_32x32") }, 5, 32, 32));
        }

        // Kats
        public void loadKats(int levelIndex)
        {
            // The level number picks which bonus cat animation is registered. Levels 1 to 6 are
            // handled.
            // No default case, so any other value registers nothing and the call has no effect.
            switch (levelIndex)
            {
                // Prossykat
                case 1:
                    // Level 1 adds katProssy: a single texture with count 3 at 144 by 192, the
                    // same width and height as the walking, idle and jumping maps in loadKitty.
                    reg.add(SpriteModel.katProssy, new SpriteMap(SpriteModel.katProssy, new Texture2D[1] { content.Load<Texture2D>("sprite/KatProssy_0-2_144x192") }, 3, 144, 192));
                    // Ends case 1. Unlike loadCollectables, nothing follows the switch, so after
                    // break the method returns with one entry added.
                    break;

                // BirthdayKat
                case 2:
                    // Level 2 adds katBirthday with the same count 3 and 144 by 192 size as case
                    // 1, differing only in key and asset name.
                    reg.add(SpriteModel.katBirthday, new SpriteMap(SpriteModel.katBirthday, new Texture2D[1] { content.Load<Texture2D>("sprite/KatBirthday_0-2_144x192") }, 3, 144, 192));
                    // Ends case 2.
                    break;

                // GnomeKat
                case 3:
                    // Level 3 adds katGnome, again with count 3 at 144 by 192.
                    reg.add(SpriteModel.katGnome, new SpriteMap(SpriteModel.katGnome, new Texture2D[1] { content.Load<Texture2D>("sprite/KatGnome_0-2_144x192") }, 3, 144, 192));
                    // Ends case 3.
                    break;

                // MexPizzaKat
                case 4:
                    // Level 4 is the one cat entry with a different layout: count 4 and a height
                    // of 164 instead of 192. Code that treats every cat map as 144 by 192 does not
                    // hold for this one.
                    reg.add(SpriteModel.katMexican, new SpriteMap(SpriteModel.katMexican, new Texture2D[1] { content.Load<Texture2D>("sprite/KatMex_0-3_144x164") }, 4, 144, 164));
                    // Ends case 4.
                    break;

                // EvilKat
                case 5:
                    // Level 5 adds katEvil with count 2, one less than cases 1 to 3, at 144 by
                    // 192.
                    reg.add(SpriteModel.katEvil, new SpriteMap(SpriteModel.katEvil, new Texture2D[1] { content.Load<Texture2D>("sprite/KatEvil_0-1_144x192") }, 2, 144, 192));
                    // Ends case 5.
                    break;

                // WerehaelKat
                case 6:
                    // Level 6 adds katWOC with count 2 at 144 by 192, the same layout as case 5.
                    reg.add(SpriteModel.katWOC, new SpriteMap(SpriteModel.katWOC, new Texture2D[1] { content.Load<Texture2D>("sprite/KatWOC_0-1_144x192") }, 2, 144, 192));
                    // Ends case 6, and with it the method.
                    break;

            }
        }

        //Title Screen BG and FG
        public void loadTitleScreen()
        {
            // The background is built from fifteen separate 1280 by 720 textures, loaded in
            // numbered order from BG0001 to BG0015. Its count, 15, equals the array length,
            // whereas most maps above pass a count larger than the number of textures. The array
            // order is the order SpriteMap receives them, so reordering or renaming an asset
            // changes which texture sits at each position. If any one of the 15 Load calls fails,
            // the exception is thrown before titleBG is registered.
            reg.add(SpriteModel.titleBG, new SpriteMap(SpriteModel.titleBG, new Texture2D[15] { content.Load<Texture2D>("title/BG0001"),
            content.Load<Texture2D>("title/BG0002"),
            content.Load<Texture2D>("title/BG0003"),
            content.Load<Texture2D>("title/BG0004"),
            content.Load<Texture2D>("title/BG0005"),
            content.Load<Texture2D>("title/BG0006"),
            content.Load<Texture2D>("title/BG0007"),
            content.Load<Texture2D>("title/BG0008"),
            content.Load<Texture2D>("title/BG0009"),
            content.Load<Texture2D>("title/BG0010"),
            content.Load<Texture2D>("title/BG0011"),
            content.Load<Texture2D>("title/BG0012"),
            content.Load<Texture2D>("title/BG0013"),
            content.Load<Texture2D>("title/BG0014"),
            content.Load<Texture2D>("title/BG0015")}, 15, 1280, 720));
            // The foreground follows the same pattern, with twenty-five textures and a count of 25
            // at 1280 by 720. It is added after titleBG, so if one of these loads fails, the
            // background is already in the register while the foreground is not.
            reg.add(SpriteModel.titleFG, new SpriteMap(SpriteModel.titleFG, new Texture2D[25] { content.Load<Texture2D>("title/FG0001"),
            content.Load<Texture2D>("title/FG0002"),
            content.Load<Texture2D>("title/FG0003"),
            content.Load<Texture2D>("title/FG0004"),
            content.Load<Texture2D>("title/FG0005"),
            content.Load<Texture2D>("title/FG0006"),
            content.Load<Texture2D>("title/FG0007"),
            content.Load<Texture2D>("title/FG0008"),
            content.Load<Texture2D>("title/FG0009"),
            content.Load<Texture2D>("title/FG0010"),
            content.Load<Texture2D>("title/FG0011"),
            content.Load<Texture2D>("title/FG0012"),
            content.Load<Texture2D>("title/FG0013"),
            content.Load<Texture2D>("title/FG0014"),
            content.Load<Texture2D>("title/FG0015"),
            content.Load<Texture2D>("title/FG0016"),
            content.Load<Texture2D>("title/FG0017"),
            content.Load<Texture2D>("title/FG0018"),
            content.Load<Texture2D>("title/FG0019"),
            content.Load<Texture2D>("title/FG0020"),
            content.Load<Texture2D>("title/FG0021"),
            content.Load<Texture2D>("title/FG0022"),
            content.Load<Texture2D>("title/FG0023"),
            content.Load<Texture2D>("title/FG0024"),
            content.Load<Texture2D>("title/FG0025")}, 25, 1280, 720));
        }

    }
}
