/*
 * Builds a level into a Scene from an integer id. loadLevel picks one of eight loaders by id, and
 * each loader writes straight into the Scene it is given, because SceneConfig keeps no state of
 * its own. A typical loader registers sprite sets through a SpriteConfig built over scene.mContent
 * and scene.mSpriteReg, has a MyReader fill a fresh ScreenMap and list collectable positions from
 * XML, and loads a tilesheet and stacked background layers. It then creates the player,
 * friendlies, enemies and triggers. Actors and triggers are appended to the scene's lists and
 * never cleared here, so loading two levels into one scene would leave both sets of actors in it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace lolKitty
{
    /// <summary>
    /// This is a game component that completes and abstracts the level-loading process
    /// </summary>
    class SceneConfig
    {
        /// <summary>
        /// SceneConfig has no fields, so this constructor sets nothing up, and one instance can
        /// serve any number of loadLevel calls on any scenes.
        /// </summary>
        public SceneConfig()
        {

        }
        /// <summary>
        /// Determines which function should be called to load the level with the id
        /// </summary>
        /// <param name="scene">Current scene</param>
        /// <param name="id">Id of the level</param>
        /// <returns></returns>
        public bool loadLevel(Scene scene, int id)
        {
            // Each id from 0 to 7 runs the loader with that number and the method returns true.
            // Any other value, such as -1 or 8, reaches the default branch, loads nothing and
            // returns false, and the scene is left as it was. The result says only whether a
            // loader ran. There is no try block here, so an exception from a content or XML load
            // inside a loader passes straight out to the caller.
            switch (id)
            {
                // Id 0 counts as a valid level and returns true, although its loader adds nothing
                // to the scene.
                case 0:
                    loadLevel_0(scene);
                    break;
                case 1:
                    loadLevel_1(scene);
                    break;
                case 2:
                    loadLevel_2(scene);
                    break;
                case 3:
                    loadLevel_3(scene);
                    break;
                case 4:
                    loadLevel_4(scene);
                    break;
                case 5:
                    loadLevel_5(scene);
                    break;
                case 6:
                    loadLevel_6(scene);
                    break;
                case 7:
                    loadLevel_7(scene);
                    break;
                // The early return in the default branch means the trailing return true is reached
                // only after one of the loaders has run.
                default:
                    return false;
                        
            }
            return true;
        }

        /// <summary>
        /// Empty level just to start off with
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_0(Scene scene)
        {

        }

        /// <summary>
        /// Loads level 1 - Platform Frenzy
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_1(Scene scene)
        {
            //load the collectables
            SpriteConfig mysprites = new SpriteConfig(scene.mContent,scene.mSpriteReg);

            //load up item sprites
            mysprites.loadCollectables(1);
            // This loadKats call and the loadCollectables call before it take the level number, 1
            // here. Each loader from 1 to 6 passes its own number to these two, while the
            // character loaders such as loadKitty take no argument.
            mysprites.loadKats(1);

            //friendly and enemy sprites
            mysprites.loadKitty();
            // Sprite sets are registered into scene.mSpriteReg before any actor of the level is
            // constructed. Every loader in this class keeps that order, with all of its
            // SpriteConfig calls placed ahead of the first actor.
            mysprites.loadIntern();
            mysprites.loadPodgy();
            mysprites.loadJim();

            // A new ScreenMap is assigned before MyReader fills it, so the map read from XML
            // replaces, rather than merges with, whatever scene.mScreenMap held before.
            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            // These XML paths carry the Content folder and the .xml extension, unlike the
            // extension-less asset names given to scene.mContent.Load below.
            tempreader.process("Content/XML/Level1.xml", scene.mScreenMap);
            // Each level sets its own tilesheet, except that levels 6 and 7 both load
            // tilesheet/workshopTiles.
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/streetTiles"); 
            // getCollectablePositions reads a second XML file and returns one Vector2 per
            // collectable. If the list is empty, the loop below adds nothing.
            List<Vector2> cakes = tempreader.getCollectablePositions("Content/XML/level1_collect.xml");
            // setSprite is called once, before the first add. Across the loaders the models are
            // collectCake, collectKFC, collectCarrot, collectMartini, collectApple and collectBulb
            // for levels 1 to 6.
            scene.mCollectables.setSprite(SpriteModel.collectCake);
            for (int i = 0; i < cakes.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                // Each position is copied into a new Vector2 and paired with the scene, and the
                // Collect objects reach scene.mCollectables in list order.
                scene.mCollectables.add(new Collect(new Vector2(cakes[i].X, cakes[i].Y), scene));
            }

            // Extra lives go into mFriendlyList together with the podgies, the kat and the exit.
            // Level 1 places three of them, and levels 2 to 6 place four, two, two, five and
            // three.
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(4625, 95), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(7565, 70), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(134, 570), scene));

            // Layers are added in this order: sky, clouds, the alternating background strip, then
            // two foreground strips. The second Layer argument rises from (0, 0) for the sky to
            // (1, 1) for the last strip.
            Texture2D[,] backgrounds = new Texture2D[1, 1];
            backgrounds[0, 0] = scene.mContent.Load<Texture2D>("Level1/sky");
            // A 1 by 1 texture grid holds the single sky image. The final bool is false here; in
            // this level it is true only for the cloud layer.
            scene.mBackgrounds.layers.Add(new Layer(backgrounds, new Vector2(0, 0),false));

            Texture2D[,] cloud = new Texture2D[1, 1];
            cloud[0, 0] = scene.mContent.Load<Texture2D>("Level1/clouds");
            // Clouds get (0.5, 1). This is the only Layer in this class whose two components
            // differ.
            scene.mBackgrounds.layers.Add(new Layer(cloud, new Vector2(0.5f, 1),true));
            //background pannel 3 
            Texture2D[,] pannel3 = new Texture2D[15, 1];
            // The grid is [15, 1] and is filled along the first index. The two images alternate,
            // so even indices 0 to 14 get _pannel 1 BG and odd ones get _pannel 3 BG, which makes
            // eight of the first and seven of the second.
            pannel3[0, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[1, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[2, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[3, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[4, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[5, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[6, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[7, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[8, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[9, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[10, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[11, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[12, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            pannel3[13, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 3 BG");
            pannel3[14, 0] = scene.mContent.Load<Texture2D>("Level1/_pannel 1 BG");
            // This strip uses (0.6, 0.6), a value between the clouds and the two foreground strips
            // at 0.9 and 1.
            scene.mBackgrounds.layers.Add(new Layer(pannel3, new Vector2(0.6f, 0.6f),false));
            //foreground 1
            Texture2D[,] pannel1 = new Texture2D[15, 1];

            // The strip starts with image/blank at index 0 and pannel 4 FG at index 1. From index
            // 2 on, the five images cycle, so index i gets pannel ((i - 2) mod 5) + 1 FG; for
            // example, index 14 gives (12 mod 5) + 1 = 3.
            pannel1[0, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel1[1, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 4 FG");
            pannel1[2, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 1 FG");
            pannel1[3, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 2 FG");
            pannel1[4, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 3 FG");
            pannel1[5, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 4 FG");
            pannel1[6, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 5 FG");
            pannel1[7, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 1 FG");
            pannel1[8, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 2 FG");
            pannel1[9, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 3 FG");
            pannel1[10, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 4 FG");
            pannel1[11, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 5 FG");
            pannel1[12, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 1 FG");
            pannel1[13, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 2 FG");
            pannel1[14, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 3 FG");
            scene.mBackgrounds.layers.Add(new Layer(pannel1, new Vector2(0.9f, 0.9f),false));
            //foreground 0
            Texture2D[,] pannel0 = new Texture2D[15, 1];
            // Only the two ends of this strip carry art: SecondPannel at index 0 and pannel 6 FG
            // at index 14. Indices 1 to 13 hold image/blank, so no cell of the grid is left null.
            pannel0[0, 0] = scene.mContent.Load<Texture2D>("Level1/SecondPannel");
            pannel0[1, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[2, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[3, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[4, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[5, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[6, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[7, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[8, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[9, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[10, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[11, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[12, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[13, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel0[14, 0] = scene.mContent.Load<Texture2D>("Level1/pannel 6 FG");
            // This strip uses (1, 1). Levels 2, 3, 5, 6 and 7 each also have a layer with this
            // value.
            scene.mBackgrounds.layers.Add(new Layer(pannel0, new Vector2(1, 1),false));

            // The player is kept in a local as well as in scene.mPlayer, because the same
            // PlayerKitty instance is passed to the death trigger further down.
            PlayerKitty kitty = new PlayerKitty(new Vector2(1943, 0), scene);
            scene.mPlayer = kitty; 

            // The start point given to scene.mProgress repeats the spawn position (1943, 0). They
            // are two separate values, so moving the spawn means editing both.
            scene.mProgress.setPlayerStartPoint(new Vector2(1943, 0));

            //add in friendly pods
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(3450, 100), 0, scene));
            // The third FriendlyPodgy argument counts up from 0 in placement order: 0 to 4 here, 0
            // to 5 in level 2, and 0 to 4 in levels 4 and 5. No level repeats a value.
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(5472, 20), 1, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(8016, 230), 2, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(10548, 260), 3, scene));

            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(15430, 200), 4, scene));

            // Rectangle takes x, y, width and height, so this finish zone spans x 18700 to 18732
            // and y 430 to 590. The death strip added next covers x 12136 to 13636 and y 660 to
            // 720, and it receives the kitty local directly.
            scene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle(18700, 430, 32, 160), scene, true));

            //kill the player if he drops off the end of the stage
            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(12136, 660, 1500, 60), scene, kitty));

            // KatProssy is this level's kat. Each loader from 1 to 6 adds exactly one Kat actor to
            // mFriendlyList.
            scene.mFriendlyList.Add(new KatProssy(new Vector2(200, 300), scene));

            // EnemyJim takes a position, the scene, two floats and an ActivateType. Here the first
            // float is 1.25 for this Jim and 2.25 for the other two, and the second float stays
            // 1.0. In this class every actor created with ActivateType.OnTrigger is paired with at
            // least one TriggerActor, while OnScreen actors get none.
            scene.mEnemyList.Add(new EnemyJim(new Vector2(4500, 300), scene, 1.25f, 1.0f,ActivateType.OnScreen));
            scene.mEnemyList.Add(new EnemyJim(new Vector2(13480, 0), scene, 2.25f, 1.0f, ActivateType.OnScreen));
            scene.mEnemyList.Add(new EnemyJim(new Vector2(17100, 300), scene, 2.25f, 1.0f, ActivateType.OnScreen));

            //baby intern
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(320, 440), 1,0,scene,ActivateType.OnScreen,EnemyInternBehaviour.patrol,new Patrol(300,800)));

            //stripper
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2570, 170), 0.5f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2622, 2750)));

            //march the soldiers off the screen forever
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2760, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol()));

            //first spawn - first patroling user. Walks back and forth
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3090,320),1,0,scene,ActivateType.OnScreen,EnemyInternBehaviour.patrol,new Patrol(3008,3324)));
            // EnemyIntern takes a position, a signed float, 0, the scene, an ActivateType, a
            // behaviour and a Patrol, and every call in this class passes 0 as the third argument.
            // Patrol walkers get Patrol(a, b) with a below b, here 3320 to 3774, while march and
            // none walkers get new Patrol() or Patrol(0, 0).
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3550, 200), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(3320, 3774)));

            //first nerd
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(5150,440),0.8f,0,scene,ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(4874,5464)));



            //SECOND SPAWN
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(6294, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol()));


            // Patrollers and marchers are mixed in this group. Across level 1 the intern float
            // stays positive, ranging from 0.5 to 1.2.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(6669, 30), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(6435, 6774)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(6919, 440), 1.2f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol()));

            scene.mEnemyList.Add(new EnemyIntern(new Vector2(7494, 440), 0.8f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol()));


            // The two Patrol values here differ by 8177 - 8064 = 113, the smallest gap among this
            // level's patrols.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(8039, 230), 0.5f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(8064, 8177)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(8646, 230), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(8640, 9506)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(8886, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(8701, 9291)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(9540, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(9541, 9754)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(9650, 30), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(8869, 9804)));
            //gnome 1
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(10864, 260), 0.6f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(10409, 12100)));
            //gnome 2
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(11679, 260), 0.8f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(10409, 12100)));
            // The four interns from x 10864 to 12014 share Patrol(10409, 12100) and take floats
            // 0.6, 0.8, 1 and 1.2, so they differ only in start x and that float.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(11249, 260), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(10409, 12100)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(12014, 260), 1.2f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(10409, 12100)));

            //marchers
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(14495, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.march, new Patrol()));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(14870, 350), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(14720, 15040)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(15560, 200), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(15230, 15744)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(15690, 440), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(15169, 15894)));
            // This is the last OnScreen intern of level 1. Its Patrol(15974, 16543) does not
            // overlap the range of the intern before it.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(16350, 110), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(15974, 16543)));

            //this guy is activated when a trigger is switched on
            EnemyIntern committer = new EnemyIntern(new Vector2(8126, 200*-1), 1, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol(0, 0));
            // committer is held in a local, so the TriggerActor below receives the same instance
            // that sits in mEnemyList. Its y of 200*-1 = -200 starts it above the map, like the
            // negative y values in level 4, and its Patrol(0, 0) has equal bounds.
            scene.mEnemyList.Add(committer);
            // The trigger zone spans x 8576 to 8608 and y 470 to 630, with true as the last
            // argument. In levels 2 and 5 one actor can receive both a true and a false
            // TriggerActor.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(8576, 470, 32, 160), scene, committer,true));

            // The UpDownExit at (18540, 310) sits left of the finish zone, which starts at x
            // 18700.
            scene.mFriendlyList.Add(new UpDownExit(new Vector2(18540, 310), scene, ActivateType.OnScreen));

            // playAndDispose returns the cue that is kept in scene.mCue. The keys follow
            // music_levelN, except that level 6 uses music_level6_a.
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level1");
        }

        /// <summary>
        /// Loads level 2 - The Mighty Tower (House)
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_2(Scene scene)
        {
            //ok, let's load up sprites
            SpriteConfig mysprites = new SpriteConfig(scene.mContent,scene.mSpriteReg);
            // loadPatrick is called only in levels 2 and 5, the two levels that create EnemyPat
            // actors.
            mysprites.loadKitty();
            mysprites.loadIntern();
            mysprites.loadJim();
            mysprites.loadPodgy();
            mysprites.loadSandra();
            mysprites.loadPatrick();
            mysprites.loadCollectables(2);
            mysprites.loadKats(2);

            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            // As in level 1, the map is read into a new ScreenMap before the house tilesheet is
            // loaded.
            tempreader.process("Content/XML/Level2.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/houseTiles");
            List<Vector2> lollies = tempreader.getCollectablePositions("Content/XML/level2_collect.xml");
            // The positions are held in a list named lollies, but setSprite is given
            // SpriteModel.collectKFC; only the count and coordinates of the list are used.
            scene.mCollectables.setSprite(SpriteModel.collectKFC);
            for (int i = 0; i < lollies.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                scene.mCollectables.add(new Collect(new Vector2(lollies[i].X, lollies[i].Y), scene));
            }
            
            // KatBirthday is the first actor added to mFriendlyList in this level, ahead of the
            // six podgies.
            scene.mFriendlyList.Add(new KatBirthday(new Vector2(501, 1880), scene));

            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(2693, 1625), 0, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(1794, 350), 1, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(1352, 110), 2, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(3904, 650), 3, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(6063, 1545), 4, scene));
            // The podgy indices follow placement order, not position: index 2 sits at (1352, 110)
            // and index 5 at (4810, 50).
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(4810, 50), 5, scene));
                
           
            
            // The sky and cloud textures are loaded from the Level1 folder again. ContentManager
            // caches assets by name, so repeated loads return the same texture for as long as the
            // manager lives.
            Texture2D[,] backgrounds = new Texture2D[1, 1];
            backgrounds[0, 0] = scene.mContent.Load<Texture2D>("Level1/sky");
            scene.mBackgrounds.layers.Add(new Layer(backgrounds, new Vector2(0, 0),false));

            Texture2D[,] cloud = new Texture2D[1, 1];
            cloud[0, 0] = scene.mContent.Load<Texture2D>("Level1/clouds");
            // The clouds here use (0.5, 0.5), where level 1 used (0.5, 1).
            scene.mBackgrounds.layers.Add(new Layer(cloud, new Vector2(0.5f, 0.5f),true));
            

            //background pannel 3 
            Texture2D[,] pannel3 = new Texture2D[5, 3];
            // In this 5 by 3 grid, the first index matches the first number of the asset name and
            // the second index matches the second, so Level2/4-0 goes to [4, 0]. Cells [2, 0] and
            // [3, 0] hold image/blank.
            pannel3[0, 0] = scene.mContent.Load<Texture2D>("Level2/0-0");
            pannel3[1, 0] = scene.mContent.Load<Texture2D>("Level2/1-0");
            pannel3[2, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel3[3, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel3[4, 0] = scene.mContent.Load<Texture2D>("Level2/4-0");

            pannel3[0, 1] = scene.mContent.Load<Texture2D>("Level2/0-1");
            pannel3[1, 1] = scene.mContent.Load<Texture2D>("Level2/1-1");
            pannel3[2, 1] = scene.mContent.Load<Texture2D>("Level2/2-1");
            pannel3[3, 1] = scene.mContent.Load<Texture2D>("Level2/3-1");
            pannel3[4, 1] = scene.mContent.Load<Texture2D>("Level2/4-1");

            pannel3[0, 2] = scene.mContent.Load<Texture2D>("Level2/0-2");
            pannel3[1, 2] = scene.mContent.Load<Texture2D>("Level2/1-2");
            pannel3[2, 2] = scene.mContent.Load<Texture2D>("Level2/2-2");
            pannel3[3, 2] = scene.mContent.Load<Texture2D>("Level2/3-2");
            pannel3[4, 2] = scene.mContent.Load<Texture2D>("Level2/4-2");
            // This grid is a single layer at (1, 1) with false, and it is the last layer added for
            // level 2.
            scene.mBackgrounds.layers.Add(new Layer(pannel3, new Vector2(1, 1),false));


            //spawn kitty off the bottom and let him fall down the first shaft
            scene.mPlayer = new PlayerKitty(new Vector2(128,1500), scene);
            // Spawn and start point are both (128, 1500) here.
            scene.mProgress.setPlayerStartPoint(new Vector2(128,1500));
            // The finish zone spans x 6308 to 6404 and y 360 to 630. The LeftRightExit added next
            // sits left of it, at x 6030.
            scene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle(6308, 360, 96, 270), scene, true));

            scene.mFriendlyList.Add(new LeftRightExit(new Vector2(6030, 400), scene, ActivateType.OnScreen));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(2695, 558), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(3297, 543), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(5322, 362), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(177, 1972), scene));
            //behold the anti-gravity guys. Patrols going sideways up stairwells. 
            EnemyPat evilGuys = null;

            // The evilGuys variable is reused for each EnemyPat. Each instance is added to
            // mEnemyList and handed to its TriggerActors before the variable is reassigned, so
            // every trigger holds the Pat built just above it.
            evilGuys = new EnemyPat(new Vector2(2128, 1387), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            // initialiseSpawn takes an int and three floats, here 7, 10.0, 1.0 and 2.0. It is
            // called after the Pat is added to mEnemyList, and this first Pat is the only one
            // whose mActive is set to true directly.
            evilGuys.initialiseSpawn(7, 10.0f, 1.0f, 2.0f);
            evilGuys.mActive = true;
            // This first Pat gets only a false TriggerActor, over x 1125 to 1225 and y 1242 to
            // 1302.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(1125, 1242, 100, 60), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(1680, 670), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(5, 8.0f, 1.0f, 2.0f);
            // From here on, each Pat gets a true and a false trigger over different rectangles.
            // For this Pat, the true zone is x 3022 to 3422, y 1060 to 1120, and the false zone is
            // x 1371 to 1435, y 0 to 308.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3022, 1060, 400, 60), scene, evilGuys, true));
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(1371, 0, 64, 308), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(4332, 698), Direction.Right, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(4, 2.5f, 1.0f, 1.0f);
            // Rectangle(3622, 1176, 200, 60) is the true zone of four Pats. Each call builds its
            // own TriggerActor, so the zone holds four separate triggers, one per Pat.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3622, 1176, 200, 60), scene, evilGuys, true));
            // Rectangle(5867, 1662, 64, 180) is the false zone for two Pats here and the true zone
            // for two EnemyJim actors further down.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5867, 1662, 64, 180), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(4542, 1298), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(4, 2.5f, 1.0f, 1.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3622, 1176, 200, 60), scene, evilGuys, true));
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5867, 1662, 64, 180), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(3615, 1720), Direction.Right, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(6, 9.0f, 1.0f, 2.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3622, 1176, 200, 60), scene, evilGuys, true));
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5062, 20, 100, 100), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(5900, 1700), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            // 6.0f/2.0f is 3.0, so this Pat is initialised with 3, 3.0, 3.0 and 2.0.
            evilGuys.initialiseSpawn(3, 6.0f/2.0f, 3.0f, 2.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3622, 1176, 200, 60), scene, evilGuys, true));
            // The false zone (5066, 50, 60, 60) is also the true zone of the EnemySandra added
            // below.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5066, 50, 60, 60), scene, evilGuys, false));

            //behold the mavericks!
            //the gravitron mounted on the wall - starts aiming STRAIGHT AT KITTY (compensated for motion!)
            EnemyJim evilMan = new EnemyJim(new Vector2(3800, 0), scene, 2.5f,1.0f,ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            // Rectangle(2000, 0, 64, 308) also wakes the four patrolling interns of the clump
            // further down, so this one zone carries five TriggerActors.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2000, 0, 64, 308), scene, evilMan, true));

            //and his mates
            evilMan = new EnemyJim(new Vector2(6051, 732), scene, 1.5f, 1.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5867, 1662, 64, 180), scene, evilMan, true));

            evilMan = new EnemyJim(new Vector2(6051, 1085), scene, 1.5f, 1.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5867, 1662, 64, 180), scene, evilMan, true));

            // EnemySandra takes a position, the scene, an ActivateType and a behaviour. Every
            // EnemySandra in this class uses trackKitty.
            EnemySandra outOfWindows = new EnemySandra(new Vector2(5739, 320), scene, ActivateType.OnTrigger, EnemySandraBehaviour.trackKitty);
            scene.mEnemyList.Add(outOfWindows);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(5066, 50, 60, 60), scene, outOfWindows, true));

            //behold the red interns
            //first two spawns at the top YEAH (2, 2)
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3520, 260), 0.8f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2880, 3765)));
            // Both top interns share Patrol(2880, 3765) and differ in start x and in the float,
            // 0.8 and 1.2.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3100, 260), 1.2f, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2880, 3765)));

            //straggler 1
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(1072, 140), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(488, 1200)));
            //straggler 2
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(862, 860), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(354, 984)));
            // straggler 3
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(4525, 500), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(4512, 4962)));
            // LITTLE DUDE AT THE TOP
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(5056, 20), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.none, new Patrol()));
            //straggler 4
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2169,860),1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2144, 3024)));
            //magically spawn a clump of interns near this window ...
            EnemyIntern clump = null;
            // The clump variable is reused like evilGuys. Each of these interns starts at y -100
            // with OnTrigger activation and is paired with a TriggerActor built from the same
            // instance before the variable is reassigned.
            clump = new EnemyIntern(new Vector2(1385, -100), 1, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.patrol, new Patrol(1300,2650));
            scene.mEnemyList.Add(clump);
            // All four clump patrollers share Patrol(1300, 2650) and the zone (2000, 0, 64, 308),
            // with floats 1, 0.8, 1.2 and 0.6.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2000, 0, 64, 308), scene, clump, true));

            clump = new EnemyIntern(new Vector2(1701, -100), 0.8f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.patrol, new Patrol(1300, 2650));
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2000, 0, 64, 308), scene, clump, true));

            clump = new EnemyIntern(new Vector2(2125, -100), 1.2f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.patrol, new Patrol(1300, 2650));
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2000, 0, 64, 308), scene, clump, true));

            clump = new EnemyIntern(new Vector2(2405, -100), 0.6f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.patrol, new Patrol(1300, 2650));
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2000, 0, 64, 308), scene, clump, true));

            //onto march mode behaviour - he will move leftish
            clump = new EnemyIntern(new Vector2(1385, -100), -1.2f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            // These marchers take -1.2 and -0.8, the only negative EnemyIntern floats in this
            // class. All four start at (1385, -100) and differ only in their zone and float.
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(367, 870, 100, 200), scene, clump, true));

            clump = new EnemyIntern(new Vector2(1385, -100), -0.8f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(367, 870, 100, 200), scene, clump, true));

            clump = new EnemyIntern(new Vector2(1385, -100), -1.2f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            scene.mEnemyList.Add(clump);
            // The second pair uses the zone x 787 to 887, y 530 to 630, instead of x 367 to 467, y
            // 870 to 1070.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(787, 530, 100, 100), scene, clump, true));

            clump = new EnemyIntern(new Vector2(1385, -100), -0.8f, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(787, 530, 100, 100), scene, clump, true));

            //and another pair of guys to balance things..
            clump = new EnemyIntern(new Vector2(3390, 1280), 1, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            scene.mEnemyList.Add(clump);
            // These two marchers take positive floats, and each has its own zone: (3041, 1460,
            // 100, 200) and (3000, 1300, 100, 100).
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3041, 1460, 100, 200), scene, clump, true));

            clump = new EnemyIntern(new Vector2(3400, 860), 1, 0, scene, ActivateType.OnTrigger, EnemyInternBehaviour.march, new Patrol());
            scene.mEnemyList.Add(clump);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3000, 1300, 100, 100), scene, clump, true));

            // Starting the cue is the last step of the level 2 loader.
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level2");
        }

        /// <summary>
        /// Loads the Garden level
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_3(Scene scene)
        {
            //Load up the sprites 

            SpriteConfig mysprites = new SpriteConfig(scene.mContent, scene.mSpriteReg);
            // Level 3 registers only the kitty, gnome, kat and collectable sets, and it creates a
            // single enemy.
            mysprites.loadKitty();
            mysprites.loadGnome();
            mysprites.loadKats(3);
            mysprites.loadCollectables(3);


            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            tempreader.process("Content/XML/level3.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/gardenTiles"); ;
            List<Vector2> carrots = tempreader.getCollectablePositions("Content/XML/level3_collect.xml");
            // collectCarrot is set before the carrot positions are added.
            scene.mCollectables.setSprite(SpriteModel.collectCarrot);
            for (int i = 0; i < carrots.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                scene.mCollectables.add(new Collect(new Vector2(carrots[i].X, carrots[i].Y), scene));
            }
    
            // KatGnome and two extra lives are the only friendlies in this level.
            scene.mFriendlyList.Add(new KatGnome(new Vector2(1047, 330), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(120, 1903), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(1055, 789), scene)); 

            Texture2D[,] backgrounds = new Texture2D[1, 1];
            backgrounds[0, 0] = scene.mContent.Load<Texture2D>("Level3/garden BG");
            // The garden background uses (0, 0) with true. In level 1, the (0, 0) sky layer has
            // false.
            scene.mBackgrounds.layers.Add(new Layer(backgrounds, new Vector2(0, 0),true));
            
            // This grid is sized [1, 4], so it is filled along the second index. Indices 0 to 2
            // hold image/blank, and only index 3 holds Level3/0-1.
            Texture2D[,] pannel1 = new Texture2D[1, 4];
            pannel1[0, 0] = scene.mContent.Load<Texture2D>("image/blank");
            pannel1[0, 1] = scene.mContent.Load<Texture2D>("image/blank");
            pannel1[0, 2] = scene.mContent.Load<Texture2D>("image/blank");
            pannel1[0, 3] = scene.mContent.Load<Texture2D>("Level3/0-1");
            scene.mBackgrounds.layers.Add(new Layer(pannel1, new Vector2(1, 1),false));

            // The player spawns at (100, 1400) and is stored only in scene.mPlayer.
            scene.mPlayer =  new PlayerKitty(new Vector2(100, 1400), scene);

            // The gnome is held as Actor, which is enough for mEnemyList and for TriggerGnome, and
            // TriggerGnome receives this same instance.
            Actor gnome = new EnemyGnome(new Vector2(734, 2120), scene);
            scene.mEnemyList.Add(gnome);
            // The TriggerGnome zone spans x 0 to 1280 and y 2680 to 2740.
            scene.mTriggerList.Add(new TriggerGnome(new Rectangle(0, 2680, 1280, 60), scene, gnome)); 

            scene.mCue = scene.mAudioMgr.playAndDispose("music_level3");
        }
        /// <summary>
        /// Loads level 4 in this order: sprites, the Level4.xml map with sewer tiles, martini
        /// collectables, two sewer strips, the player at (100, -192), podgies, EnemySandra,
        /// EnemyMartin and EnemyJim enemies, extra lives, a finish zone, a death strip, an exit,
        /// and finally music_level4.
        /// </summary>
        public void loadLevel_4(Scene scene)
        {
            SpriteConfig mysprites = new SpriteConfig(scene.mContent, scene.mSpriteReg);
            mysprites.loadKitty();
            // loadMartin is called only here, and level 4 is the only level that creates
            // EnemyMartin actors.
            mysprites.loadMartin();
            mysprites.loadCollectables(4);
            mysprites.loadKats(4);
            mysprites.loadSandra();
            mysprites.loadPodgy();
            mysprites.loadJim();

            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            tempreader.process("Content/XML/Level4.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/sewerTiles"); ;
            List<Vector2> collectables = tempreader.getCollectablePositions("Content/XML/level4_collect.xml");
            scene.mCollectables.setSprite(SpriteModel.collectMartini);
            for (int i = 0; i < collectables.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                scene.mCollectables.add(new Collect(new Vector2(collectables[i].X, collectables[i].Y), scene));
            }

            // KatMexican is placed at x 18796, beyond the finish zone, which ends at x 17940.
            scene.mFriendlyList.Add(new KatMexican(new Vector2(18796, 485), scene));

            // The background strip cycles the three sewer BG images, so index i gets sewer pannel
            // (i mod 3) + 1 BG; for example, index 14 gives (14 mod 3) + 1 = 3.
            Texture2D[,] pannel3 = new Texture2D[15, 1];
            pannel3[0, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 BG");
            pannel3[1, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 BG");
            pannel3[2, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 BG");
            pannel3[3, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 BG");
            pannel3[4, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 BG");
            pannel3[5, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 BG");
            pannel3[6, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 BG");
            pannel3[7, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 BG");
            pannel3[8, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 BG");
            pannel3[9, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 BG");
            pannel3[10, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 BG");
            pannel3[11, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 BG");
            pannel3[12, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 BG");
            pannel3[13, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 BG");
            pannel3[14, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 BG");
            scene.mBackgrounds.layers.Add(new Layer(pannel3, new Vector2(0.5f, 0.5f),false));

            // The foreground strip runs images 1 to 5 for indices 0 to 4 and then cycles 2 to 5.
            // For i of 1 or more, index i gets sewer pannel ((i - 1) mod 4) + 2 FG; for example,
            // index 14 gives (13 mod 4) + 2 = 3.
            Texture2D[,] pannel1 = new Texture2D[15, 1];
            pannel1[0, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 1 FG");
            pannel1[1, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 FG");
            pannel1[2, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 FG");
            pannel1[3, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 4 FG");
            pannel1[4, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 5 FG");

            pannel1[5, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 FG");
            pannel1[6, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 FG");
            pannel1[7, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 4 FG");
            pannel1[8, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 5 FG");
            pannel1[9, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 FG");

            pannel1[10, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 FG");
            pannel1[11, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 4 FG");
            pannel1[12, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 5 FG");
            pannel1[13, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 2 FG");
            pannel1[14, 0] = scene.mContent.Load<Texture2D>("Level4/sewer pannel 3 FG");
            // The two sewer strips use (0.5, 0.5) and (0.9, 0.9). Level 4 adds no sky layer and no
            // (1, 1) layer.
            scene.mBackgrounds.layers.Add(new Layer(pannel1, new Vector2(0.9f, 0.9f),false));
            // The spawn y is -192. The kitty local is kept for the death strip at the end of this
            // method.
            PlayerKitty kitty = new PlayerKitty(new Vector2(100, -192), scene);
            scene.mPlayer = kitty;
            //add in wandering pods

            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(3814, 460), 0, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(7328, 0), 1, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(9540, 100), 2, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(12102, 0), 3, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(16262, 0), 4, scene));


            //welcome the mighty figher sandras
            EnemySandra angryGirl = new EnemySandra(new Vector2(8753, 0), scene, ActivateType.OnTrigger, EnemySandraBehaviour.trackKitty);
            scene.mEnemyList.Add(angryGirl);
            // This Sandra's zone is a full-height column from x 8220 to 8284 and y 0 to 720, left
            // of its start x of 8753.
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(8220, 0, 64, 720), scene, angryGirl, true));

         
            // The second Sandra is OnScreen, so it gets no TriggerActor.
            angryGirl = new EnemySandra(new Vector2(12875, 270), scene, ActivateType.OnScreen, EnemySandraBehaviour.trackKitty);
            scene.mEnemyList.Add(angryGirl);
           

            //new style enemies1
            EnemyMartin Martin = null;
            // EnemyMartin takes a position, a signed float, the scene, an ActivateType and a
            // Patrol. The four OnScreen Martins start 320 apart at y 0; the first two take 1 and
            // the last two take -1.
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(320, 0), 1, scene, ActivateType.OnScreen, new Patrol(277, 1462)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(640, 0), 1, scene, ActivateType.OnScreen, new Patrol(227, 1462)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(960, 0), -1, scene, ActivateType.OnScreen, new Patrol(227, 1462)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(1280, 0), -1, scene, ActivateType.OnScreen, new Patrol(227, 1462)));

            // 1390/2 is integer division giving 695. The trigger x, 2170/2, gives 1085, which is
            // also the x of the next Martin.
            Martin = new EnemyMartin(new Vector2(1390/2,-400), 0.4f, scene, ActivateType.OnTrigger, new Patrol(227, 1462));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2170/2, 0, 30, 720), scene, Martin, true));

            // Start Y values of -400 and -800 stack these Martins above the map, so they
            // arrive one after another.
            Martin = new EnemyMartin(new Vector2(1085, -800), 0.8f, scene, ActivateType.OnTrigger, new Patrol(227, 1462));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2170/2, 0, 30, 720), scene, Martin, true));

            //new style enemeies 2
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(2880, 0), -1, scene, ActivateType.OnScreen, new Patrol(2786, 3382)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(3200, 0), -1, scene, ActivateType.OnScreen, new Patrol(2786, 3382)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(3840, 0), -1, scene, ActivateType.OnScreen, new Patrol(3506, 3891)));

           // Four Martins share the trigger (3048, 0, 30, 360), a half-height column, and
           // Patrol(2521, 3382). The three at x 3450 stack at y -400, -800 and -1200 with floats
           // -1.2, -0.8 and -0.6.
           Martin = new EnemyMartin(new Vector2(2548, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(2521, 3382));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3048, 0, 30, 360), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(3450, -400), -1.2f, scene, ActivateType.OnTrigger, new Patrol(2521, 3382));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3048, 0, 30, 360), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(3450, -800), -0.8f, scene, ActivateType.OnTrigger, new Patrol(2521, 3382));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3048, 0, 30, 360), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(3450, -1200), -0.6f, scene, ActivateType.OnTrigger, new Patrol(2521, 3382));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3048, 0, 30, 360), scene, Martin, true));

            // These three OnScreen Martins share Patrol(7615, 8950) and take negative floats: -1,
            // -0.8 and -0.6.
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(7680, 200), -1, scene, ActivateType.OnScreen, new Patrol(7615, 8950)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(8000, 200), -0.8f, scene, ActivateType.OnScreen, new Patrol(7615, 8950)));
            scene.mEnemyList.Add(new EnemyMartin(new Vector2(8640, 200), -0.6f, scene, ActivateType.OnScreen, new Patrol(7615, 8950)));

            // With integer division, 19772/2 is 9886, 19302/2 is 9651 and 19102/2 is 9551. These
            // three climb in y from -400 to -1300 and take positive floats, and all six Martins of
            // this group share the zone (10271, 0, 30, 720).
            Martin = new EnemyMartin(new Vector2(19772/2, -400), 0.8f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(19302/2, -800), 0.7f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(19102/2, -1300), 0.5f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            // 20882/2 = 10441.
            Martin = new EnemyMartin(new Vector2(20882/2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            // 21312/2 is 10656 and 21712/2 is 10856, which is 10 more than the patrol's upper
            // value of 10846.
            Martin = new EnemyMartin(new Vector2(21312/2, -800), -0.7f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(21712/2, -1200), -0.6f, scene, ActivateType.OnTrigger, new Patrol(9766, 10846));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(10271, 0, 30, 720), scene, Martin, true));

            // This group of five uses Patrol(5425, 6655) but four different trigger x values:
            // 11660/2 = 5830 for two Martins, then 11348/2 = 5674, 12200/2 = 6100 and 12476/2 =
            // 6238.
            Martin = new EnemyMartin(new Vector2(11660/2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(5425, 6655));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(11660/2, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(12320/2, -400), 0.8f, scene, ActivateType.OnTrigger, new Patrol(5425, 6655));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(11660/2, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(10660/2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(5425, 6655));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(11348/2, 0, 30, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(12948/2, -400), -0.4f, scene, ActivateType.OnTrigger, new Patrol(5425, 6655));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(12200/2, 0, 30, 720), scene, Martin, true));

            // 14072/2 is 7036, and this Martin takes -1. The Martin before it starts at 12948/2 =
            // 6474.
            Martin = new EnemyMartin(new Vector2(14072/2, -400), -1, scene, ActivateType.OnTrigger, new Patrol(5425, 6655));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(12476/2, 0, 30, 720), scene, Martin, true));

            //welcome to the librarian LEVELS

            Martin = new EnemyMartin(new Vector2(26500 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(25600 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(27140 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(25600 / 2, 0, 64, 720), scene, Martin, true));

            // After the first column, each zone wakes three Martins, one with 0.6 and two with
            // -0.8. For the zone at x 13440 they start at 25860/2 = 12930, 27540/2 = 13770 and
            // 28180/2 = 14090.
            Martin = new EnemyMartin(new Vector2(25860 / 2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(26880 / 2, 0, 64, 720), scene, Martin, true));
           
            Martin = new EnemyMartin(new Vector2(27540 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(26880 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(28180 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(26880 / 2, 0, 64, 720), scene, Martin, true));

            // 27140/2 = 13570 repeats the start x of the second Martin of the first column. The
            // two are separate instances, woken by different zones.
            Martin = new EnemyMartin(new Vector2(27140 / 2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(28160 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(28820 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(28160 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(29460 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(28160 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(28820 / 2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(29440 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(30100 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(29440 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(30740 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(29440 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(30100 / 2, -400), 0.6f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(30720 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(31380 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(30720 / 2, 0, 64, 720), scene, Martin, true));

            Martin = new EnemyMartin(new Vector2(32020 / 2, -400), -0.8f, scene, ActivateType.OnTrigger, new Patrol(12870, 16349));
            scene.mEnemyList.Add(Martin);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(30720 / 2, 0, 64, 720), scene, Martin, true));

           
            //Jim
            EnemyJim TheJim = new EnemyJim(new Vector2(5314, -30), scene, 1.0f, 1.0f, ActivateType.OnScreen);
            // Three OnScreen EnemyJim actors reuse the TheJim variable. Two stand at x 5314, at y
            // -30 and 330, and the third stands at (11840, 0) with 1.25.
            scene.mEnemyList.Add(TheJim);

            TheJim = new EnemyJim(new Vector2(5314, 330), scene, 1.0f, 1.0f, ActivateType.OnScreen);
            scene.mEnemyList.Add(TheJim);

            TheJim = new EnemyJim(new Vector2(11840, 0), scene, 1.25f, 1.0f, ActivateType.OnScreen);
            scene.mEnemyList.Add(TheJim);

            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(7995, 80), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(4410, 80), scene));
            
            // The finish zone spans x 17540 to 17940 and y 700 to 760. The UpDownExit added below
            // shares its x of 17540, at y 500.
            scene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle(17540, 700, 400, 60), scene, true));
            // 1200*16 is 19200, so the death strip covers x 0 to 19200 and y 820 to 850, which
            // spans every x at which this level places an actor.
            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(0, 820, 1200*16, 30), scene, kitty));

            scene.mFriendlyList.Add(new UpDownExit(new Vector2(17540, 500), scene, ActivateType.OnScreen));
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level4");
        }
        /// <summary>
        /// Loads level 5 - the HQ
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_5(Scene scene)
        {
            // Level 5 reads its map before registering sprites, the reverse of levels 1 to 4, but
            // the sprite calls still come before the first actor.
            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            tempreader.process("Content/XML/Level5.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/cavernTiles"); 

            SpriteConfig mysprites = new SpriteConfig(scene.mContent, scene.mSpriteReg);
            mysprites.loadKitty();
            mysprites.loadIntern();
            mysprites.loadCollectables(5);
            mysprites.loadPatrick();
            mysprites.loadSandra();
            mysprites.loadJim();
            mysprites.loadKats(5);
            mysprites.loadPodgy();
            // loadForemanSign is called only here, and level 5 is the only level that adds a
            // ForemanSign.
            mysprites.loadForemanSign();

            List<Vector2> collectables = tempreader.getCollectablePositions("Content/XML/level5_collect.xml");
            scene.mCollectables.setSprite(SpriteModel.collectApple);
            for (int i = 0; i < collectables.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                scene.mCollectables.add(new Collect(new Vector2(collectables[i].X, collectables[i].Y), scene));
            }
            
            // KatEvil sits at (5997, 1880), next to the three stacked extra lives at x 5764.
            scene.mFriendlyList.Add(new KatEvil(new Vector2(5997, 1880), scene));
            Texture2D[,] cavern = new Texture2D[1, 1];
            cavern[0, 0] = scene.mContent.Load<Texture2D>("Level5/cavern_bg");
            // The cavern background uses (0.1, 0.1) with true, and it is added before the 5 by 3
            // art grid.
            scene.mBackgrounds.layers.Add(new Layer(cavern, new Vector2(0.1f, 0.1f),true));

            //add the rest of the level

            Texture2D[,] pannel3 = new Texture2D[5, 3];
            // As in level 2, Level5/c-r goes to pannel3[c, r] by its two numbers. Unlike level 2,
            // every cell here has its own image and none is blank.
            pannel3[0, 0] = scene.mContent.Load<Texture2D>("Level5/0-0");
            pannel3[1, 0] = scene.mContent.Load<Texture2D>("Level5/1-0");
            pannel3[2, 0] = scene.mContent.Load<Texture2D>("Level5/2-0");
            pannel3[3, 0] = scene.mContent.Load<Texture2D>("Level5/3-0");
            pannel3[4, 0] = scene.mContent.Load<Texture2D>("Level5/4-0");

            pannel3[0, 1] = scene.mContent.Load<Texture2D>("Level5/0-1");
            pannel3[1, 1] = scene.mContent.Load<Texture2D>("Level5/1-1");
            pannel3[2, 1] = scene.mContent.Load<Texture2D>("Level5/2-1");
            pannel3[3, 1] = scene.mContent.Load<Texture2D>("Level5/3-1");
            pannel3[4, 1] = scene.mContent.Load<Texture2D>("Level5/4-1");

            pannel3[0, 2] = scene.mContent.Load<Texture2D>("Level5/0-2");
            pannel3[1, 2] = scene.mContent.Load<Texture2D>("Level5/1-2");
            pannel3[2, 2] = scene.mContent.Load<Texture2D>("Level5/2-2");
            pannel3[3, 2] = scene.mContent.Load<Texture2D>("Level5/3-2");
            pannel3[4, 2] = scene.mContent.Load<Texture2D>("Level5/4-2");
            scene.mBackgrounds.layers.Add(new Layer(pannel3, new Vector2(1, 1),false));


            
            scene.mPlayer = new PlayerKitty(new Vector2(100, 100), scene);
            scene.mProgress.setPlayerStartPoint(new Vector2(142, 1765));

            // Three extra lives stack at x 5764, 50 apart in y, from 1910 to 2010.
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(5764, 1910), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(5764, 1960), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(5764, 2010), scene));
            // 5364-1785 is 3579 and 3069-1219 is 1850, so these two lives sit at (3579, 1250) and
            // (1850, 1350).
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(5364-1785, 1250), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(3069-1219, 1350), scene));

            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(908, 1590), 0, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(2435, 1370), 1, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(1090, 55), 2, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(3942,150), 3, scene));
            scene.mFriendlyList.Add(new FriendlyPodgy(new Vector2(4963,1435), 4, scene));
            //trigger the level finishage 
            scene.mTriggerList.Add(new TriggerFinishLevel(new Rectangle(3545, 1850, 100, 100), scene, true));
           
            //Some anti-gravity enemies

            EnemyPat evilGuys = null;

            // The first two Pats both use initialiseSpawn(6, 9.0, 1.0, 2.0), with true zones at x
            // 3400 and y 30 to 280. One zone is 100 wide and the other 300 wide, so the wider zone
            // contains the narrower one.
            evilGuys = new EnemyPat(new Vector2(3460, 670), Direction.Right, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(6, 9.0f, 1.0f, 2.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3400, 30, 100, 250), scene, evilGuys, true));

            evilGuys = new EnemyPat(new Vector2(5237, 310), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(6, 9.0f, 1.0f, 2.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3400, 30, 300, 250), scene, evilGuys, true));

            // 13.0f/2.0f is 6.5 and 3.0f/2.0f is 1.5, so this Pat gets 7, 6.5, 1.5 and 1.5. Its
            // true zone (580, 1780, 64, 300) also wakes the EnemyJim at (1090, 1100), and its
            // false zone (2019, 950, 500, 60) is the true zone of the next Pat and of three Jims.
            evilGuys = new EnemyPat(new Vector2(1670, 1390), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(7, 13.0f/2.0f, 3.0f/2.0f, 1.5f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(580, 1780, 64, 300), scene, evilGuys, true));
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2019, 950, 500, 60), scene, evilGuys, false));

            evilGuys = new EnemyPat(new Vector2(2060, 310), Direction.Left, scene);
            scene.mEnemyList.Add(evilGuys);
            evilGuys.initialiseSpawn(6, 9.0f, 1.0f, 2.0f);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2019, 950, 500, 60), scene, evilGuys, true));
            
            
            
            //the gravitron mounted on the wall - starts aiming STRAIGHT AT KITTY (compensated for motion!)
            EnemyJim evilMan = new EnemyJim(new Vector2(1090, 1100), scene, 1.5f, 1.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(580, 1780, 64, 300), scene, evilMan, true));

            //and his mates
            evilMan = new EnemyJim(new Vector2(370, 360), scene, 1.25f, 3.0f/2.0f, ActivateType.OnTrigger);
            // 3.0f/2.0f gives 1.5 as the second float for this Jim and for the one below.
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2019, 950, 500, 60), scene, evilMan, true));

            // 7.3f/2 is 3.65, the largest first float of any EnemyJim in this class.
            evilMan = new EnemyJim(new Vector2(370, 736), scene, 7.3f/2, 3.0f/2.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2019, 950, 500, 60), scene, evilMan, true));

            evilMan = new EnemyJim(new Vector2(370, 15), scene, 1.25f, 1.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(2019, 950, 500, 60), scene, evilMan, true));

           // This Jim has two true zones, at x 4945 and 4345, both 64 by 100 and starting at y
           // 858. Each call builds its own TriggerActor for the same instance.
           evilMan = new EnemyJim(new Vector2(5111, 1065), scene, 2.0f, 1.0f, ActivateType.OnTrigger);
            scene.mEnemyList.Add(evilMan);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(4945, 858, 64, 100), scene, evilMan, true));
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(4345, 858, 64, 100), scene, evilMan, true));

            // The last Jim is OnScreen, takes 1.0 and 1.5, and gets no trigger.
            evilMan = new EnemyJim(new Vector2(6030, 94), scene, 1.0f, 1.5f, ActivateType.OnScreen);
            scene.mEnemyList.Add(evilMan);

            //sandras
            Actor angryGirl = null;
            // 0-500 is -500, so this Sandra starts at y -500. angryGirl is typed as Actor, which
            // both mEnemyList and TriggerActor accept.
            angryGirl = new EnemySandra(new Vector2(3335, 0-500), scene, ActivateType.OnTrigger, EnemySandraBehaviour.trackKitty);
            scene.mEnemyList.Add(angryGirl);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(3070, 30, 100, 300), scene, angryGirl, true));
            // The second Sandra's zone is a tall column from x 4500 to 4564 and y 1520 to 2020.
            angryGirl = new EnemySandra(new Vector2(3700, 1400), scene, ActivateType.OnTrigger, EnemySandraBehaviour.trackKitty);
            scene.mEnemyList.Add(angryGirl);
            scene.mTriggerList.Add(new TriggerActor(new Rectangle(4500, 1520, 64, 500), scene, angryGirl, true));


            //intern spawns

            scene.mEnemyList.Add(new EnemyIntern(new Vector2(714, 1898), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(227, 1156)));
            // All eleven interns of level 5 are OnScreen patrollers with the float set to 1.
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2198, 1580), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2176, 2821)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(1964, 1220), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(1984, 2199)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2752, 1395), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2490, 3182)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3460, 1100), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(3285, 3800)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(5518, 140), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(4942, 5648)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(4272, 380), 1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(4259, 4644)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(2633,860),1, 0, scene, ActivateType.OnScreen, EnemyInternBehaviour.patrol, new Patrol(2624, 3399)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(3064,410),1,0,scene,ActivateType.OnScreen,EnemyInternBehaviour.patrol,new Patrol(3074,3224)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(4656,860),1,0,scene,ActivateType.OnScreen,EnemyInternBehaviour.patrol,new Patrol(4073,4834)));
            scene.mEnemyList.Add(new EnemyIntern(new Vector2(4683,1220),1,0,scene,ActivateType.OnScreen,EnemyInternBehaviour.patrol,new Patrol(4114,4904)));

            // ForemanSign is the only actor this class adds to mPropList, at (3645, 1400).
            scene.mPropList.Add(new ForemanSign(new Vector2(3645, 1400), scene));
             

            // The UpDownExit at (3445, 1700) lies 100 left of the finish zone, which spans x 3545
            // to 3645 and y 1850 to 1950.
            scene.mFriendlyList.Add(new UpDownExit(new Vector2(3445, 1700), scene, ActivateType.OnScreen));
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level5");
            
            
        }

        /// <summary>
        /// Loads level 6 - THE WORKSHOP
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_6(Scene scene)
        {
            // Level 6 reads its map and registers sprites before creating anything, then spawns
            // the player at (100*2, 500*2) = (200, 1000).
            MyReader tempreader = new MyReader();
            scene.mScreenMap = new ScreenMap();
            tempreader.process("Content/XML/Level6.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/workshopTiles"); 

            SpriteConfig mysprites = new SpriteConfig(scene.mContent, scene.mSpriteReg);
            mysprites.loadKitty();
            mysprites.loadIntern();
            // loadTroy and loadPortalBlue are called only here, and level 7 calls loadPortalOrange
            // instead.
            mysprites.loadTroy();
            mysprites.loadCollectables(6);
            mysprites.loadKats(6);
            mysprites.loadPortalBlue();

            
            //set up the player starting point
            scene.mPlayer = new PlayerKitty(new Vector2(100*2,500*2), scene);

       

            List<Vector2> collectables = tempreader.getCollectablePositions("Content/XML/level6_collect.xml");
            // collectBulb is set before the positions from level6_collect.xml are added.
            scene.mCollectables.setSprite(SpriteModel.collectBulb);
            for (int i = 0; i < collectables.Count; i++)
            {
                Sprite s = new Sprite();
                s.loadSpriteMap(scene.mSpriteReg.get(SpriteModel.collectPickup));
                scene.mCollectables.add(new Collect(new Vector2(collectables[i].X, collectables[i].Y), scene));
            }
            // 94*2 gives 188, so KatWOC sits at (233, 188).
            scene.mFriendlyList.Add(new KatWOC(new Vector2(233, 94*2), scene));


            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(2396, 638), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(168, 321), scene));
            scene.mFriendlyList.Add(new FriendlyExtraLife(new Vector2(6026, 283), scene));

            // The EnemyTroy instance is held as Actor in a local, so the TriggerTroy added as the
            // last step gets the same object that sits in mEnemyList.
            Actor jamUmich = new EnemyTroy(new Vector2(4910, 690), scene);
            scene.mEnemyList.Add(jamUmich);


            Texture2D[,] backgrounds;
            backgrounds = new Texture2D[1, 1];
            backgrounds = new Texture2D[5, 2];


            // The grid is 5 by 2 and is filled as two runs of five along the first index. Cells
            // [1, 0], [2, 0] and [2, 1] hold image/blank.
            backgrounds[0, 0] = scene.mContent.Load<Texture2D>("Level6/Workshop3");
            backgrounds[1, 0] = scene.mContent.Load<Texture2D>("image/blank");
            backgrounds[2, 0] = scene.mContent.Load<Texture2D>("image/blank");
            backgrounds[3, 0] = scene.mContent.Load<Texture2D>("Level6/0-0");
            backgrounds[4, 0] = scene.mContent.Load<Texture2D>("Level6/1-0");

            backgrounds[0, 1] = scene.mContent.Load<Texture2D>("Level6/Workshop");
            backgrounds[1, 1] = scene.mContent.Load<Texture2D>("Level6/Workshop2.1");
            backgrounds[2, 1] = scene.mContent.Load<Texture2D>("image/blank");
            backgrounds[3, 1] = scene.mContent.Load<Texture2D>("Level6/0-1");
            backgrounds[4, 1] = scene.mContent.Load<Texture2D>("Level6/1-1");
            // This whole grid is one layer at (1, 1) with false, and it is the only layer of level
            // 6.
            scene.mBackgrounds.layers.Add(new Layer(backgrounds, new Vector2(1, 1),false));

            // Here the cue starts before the last trigger is added; in the other loaders, starting
            // the cue is the final step.
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level6_a");


            // The TriggerTroy zone covers x 4650 to 5930 and y 720 to 780, just past the Troy's
            // start y of 690.
            scene.mTriggerList.Add(new TriggerTroy(new Rectangle(4650, 720, 1280, 60), scene, jamUmich));
        }

        /// <summary>
        /// Loads level 7 - THE SPACE
        /// </summary>
        /// <param name="scene"></param>
        public void loadLevel_7(Scene scene)
        {
            //set up the start
          
            MyReader tempreader = new MyReader();
            // Level 7 loads level7.xml and reuses the workshop tilesheet. It registers no
            // collectables or kats, so scene.mCollectables gets neither setSprite nor any Collect
            // here.
            scene.mScreenMap = new ScreenMap();
            tempreader.process("Content/XML/level7.xml", scene.mScreenMap);
            scene.mTileSheet = scene.mContent.Load<Texture2D>("tilesheet/workshopTiles"); ;

            SpriteConfig mysprites = new SpriteConfig(scene.mContent, scene.mSpriteReg);
            mysprites.loadKitty();
            // loadJalrano and loadPortalOrange are called only in this loader.
            mysprites.loadJalrano();
            mysprites.loadJim();
            mysprites.loadPortalOrange();


            // A PlayerSpaceKitty is assigned to a PlayerKitty local, so it can be passed wherever
            // levels 1 and 4 pass their PlayerKitty, such as the TriggerPlayerDeath constructor
            // below.
            PlayerKitty player = new PlayerSpaceKitty(new Vector2(100, 100),scene);
            scene.mPlayer = player;
            // Spawn and start point match here, at (100, 100).
            scene.mProgress.setPlayerStartPoint(new Vector2(100, 100));
            // EnemyJalrano is the only enemy of this level and is created without an ActivateType.
            scene.mEnemyList.Add(new EnemyJalrano(new Vector2(770, 50), scene));

            Texture2D[,] backgrounds = new Texture2D[1, 1];
            backgrounds[0, 0] = scene.mContent.Load<Texture2D>("Level7/space");
            // A single space image at (1, 1) with false is the only layer of level 7.
            scene.mBackgrounds.layers.Add(new Layer(backgrounds, new Vector2(1,1),false));
            //the space is deadly

            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(0, -200, 1380, 100), scene, player));
            // Four death strips surround a box from x 0 to 1380 and y 0 to 820. The top strip
            // spans y -200 to -100, the bottom y 820 to 920, the left x -200 to -100 and the right
            // x 1380 to 1480, and the two side strips cover y 0 to 820 only.
            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(0, 820, 1380, 100), scene, player));
            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(-200, 0, 100, 820), scene, player));
            scene.mTriggerList.Add(new TriggerPlayerDeath(new Rectangle(1380, 0, 100, 820), scene, player));

            //curious portal
            scene.mFriendlyList.Add(new PortalOrange(new Vector2(0, 0), scene));
            // The music starts after the portal is added, as the last step of this loader.
            scene.mCue = scene.mAudioMgr.playAndDispose("music_level7");

        }
   }
}
