/*
 * Game state for the title screen and its menus: a main menu, a level-select menu and a jukebox
 * menu, one of which is current at a time. update first waits for a valid gamepad. In the full
 * version it then loads save data once and rebuilds the level list, and routes the current menu's
 * choice to a level index, a submenu, music or a named transition. When the title screen reports
 * its new-game state, lives reset to 9 and the transition becomes "load_level" or "story_intro";
 * exit stops the title music only on those two.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class StateTitle : State
    {
        private Game1 m_game;
        private string m_transition;
        private MenuTool m_mainMenu;
        private MenuTool m_currentMenu;
        private MenuTool m_levelSelectMenu;
        private MenuTool m_musicSelectMenu;
        private bool m_wasTrialOnEnter = false;
        private bool m_loaded = false;
        private bool m_newGame = false;
        private Cue m_musicCue;
        private string[] m_levelNames;
        public StateTitle(Game1 game)
        {
            m_game = game;
            m_mainMenu = new MenuTool(game, new Vector2(640f, 250f), true, true);
            m_levelSelectMenu = new MenuTool(game, new Vector2(640f, 225f), true, true);
            m_mainMenu.addItem("NEW GAME", null, true);
            m_mainMenu.addItem("LEVEL SELECT", null, true);
            m_mainMenu.addItem("CREDITS", null, true);
            m_mainMenu.addItem("INSTRUCTIONS", null, true);
            m_mainMenu.addItem("EXIT", null, true);
            // JUKEBOX is index 5 and is added with false; update switches it with setEnabled(5,
            // ...) once highestLevelReached is above 6.
            m_mainMenu.addItem("JUKEBOX", null, false);
            // music menu options
            m_musicSelectMenu = new MenuTool(game, new Vector2(640f, 225f), true, true);
            // The second argument is the cue name, which update plays through getObject when the
            // item is chosen.
            m_musicSelectMenu.addItem("Enrolement", "music_level_0", true);
            m_musicSelectMenu.addItem("Suburbia", "music_level1", true);
            m_musicSelectMenu.addItem("Domesticated", "music_level2", true);
            m_musicSelectMenu.addItem("Turf's Up", "music_level3", true);
            m_musicSelectMenu.addItem("Dirty Cat", "music_level4", true);
            m_musicSelectMenu.addItem("Majestic Bliss", "music_level5", true);
            m_musicSelectMenu.addItem("Elevate", "music_level6_a", true);
            m_musicSelectMenu.addItem("Party Stomp", "music_level6_b", true);
            m_musicSelectMenu.addItem("Depo", "music_level7", true);
            m_musicSelectMenu.addItem("Grand Gesture", "music_endlevel", true);
            m_musicSelectMenu.addItem("LoserVille", "music_endgame", true);

            // level select menu options
            m_levelNames = new String[8];
            // Seven names fill indices 0 to 6, matching the seven items buildLevelSelectMenu
            // creates.
            m_levelNames[0] = "URBAN CHAOS";
            m_levelNames[1] = "DOMESTIC VIOLENCE";
            m_levelNames[2] = "TURF WAR";
            m_levelNames[3] = "LETS SEWER";
            m_levelNames[4] = "PYSTIC SPELUNKY";
            m_levelNames[5] = "TAX EVASION";
            m_levelNames[6] = "WITHHOLDING DEPOSIT";

        }
        public override void draw()
        {
            // The title screen is drawn first, then either the Press START prompt or the menu, and
            // the fader last so it covers both.
            m_game.titleScreen.Draw(null);
            
            if (!m_game.inputRegister.isPadValid())
            {
                SpriteFont font = m_game.fontRegister["title"];
                // text position
                Vector2 stringSize = font.MeasureString("Press START");
                m_game.guiSpriteBatch.Begin();
                m_game.guiSpriteBatch.DrawString(font, "Press START", new Vector2((640f) - (stringSize.X / 2),300f), Color.White);
                m_game.guiSpriteBatch.End();
            }
            else
            {
                if (m_currentMenu != null)
                {
                    m_currentMenu.render();
                }
            }

            m_game.fader.draw();
        }
        public override void update(GameTime time)
        {
            m_game.titleScreen.Update(time);
            
            if (!m_game.inputRegister.isPadValid())
            {
                // Start is polled each frame while no pad is valid; the rest of update, including
                // menus and save loading, waits until isPadValid is true.
                m_game.inputRegister.isPressed(Buttons.Start, true);
                return;
            }
            // If the game has left trial mode since the level list was built, the list is rebuilt
            // so its entries can unlock.
            if (!Guide.IsTrialMode && m_wasTrialOnEnter)
            {
                buildLevelSelectMenu();
            }
            if (!Guide.IsTrialMode && !m_loaded)
            {
                // A true result returns early, and the same step runs again next frame. Save data
                // loads once per visit, since enter clears m_loaded.
                if (m_game.saveSystem.selectStorageDevice(true))
                {
                    // should wait and come back when storage is selected.
                    return;
                }
                m_game.load();
                m_loaded = true;
                // rebuild Level Select menu with new options unlocked
                buildLevelSelectMenu();
            }
            // sets the enabled status for the Music Menu option in the main menu
            m_mainMenu.setEnabled(5, m_game.highestLevelReached > 6 ? true : false);
            
            int menuchoice = -1;
            if (m_currentMenu != null)
            {
                // menuchoice stays -1 when no menu is shown; from the level-select and jukebox
                // menus, -2 goes back to the main menu.
                menuchoice = m_currentMenu.update(time.ElapsedGameTime.Milliseconds / 1000f);
                m_game.m_showASelect = true;
                m_game.m_showAContinue = false;
                // The B button hint is shown only while a submenu is current.
                if (m_currentMenu != m_mainMenu)
                {
                    m_game.m_showB = true;
                }
                else
                {
                    m_game.m_showB = false;
                }
            }
            else
            {
                m_game.m_showAContinue = false;
                m_game.m_showASelect = false;
                m_game.m_showB = false;
            }

            if (m_currentMenu == m_mainMenu)
            {
                if (menuchoice >= 0)
                {
                    if (menuchoice == 0)
                    {
                        // NEW GAME
                        m_game.titleScreen.setStartGame();
                        // A new game always starts at level 1; m_newGame sends it through
                        // "story_intro" once the title screen reaches its new-game state.
                        m_game.setLevelIndex(1);
                        m_currentMenu = null;
                        m_newGame = true;
                    }
                    else if (menuchoice == 1)
                    {
                        // LEVEL SELECT
                        m_newGame = false;
                        m_currentMenu = m_levelSelectMenu;
		            }
		            else if (menuchoice == 2)
		            {
		                // CREDITS
 		                m_currentMenu = null;
 		                // Credits and instructions set the transition at once, without waiting for
 		                // the title screen.
 		                m_transition = "credits";
		            }
		            else if (menuchoice == 3)
		            {
		                // INSTRUCTIONS
		                m_currentMenu = null;
		                m_transition = "instructions";
		            }
                    else if (menuchoice == 4)
                    {
                        // EXIT
                        m_game.Exit();
                    } 
                    else if (menuchoice == 5)
                    {
                        // JUKEBOX
                        m_currentMenu = m_musicSelectMenu;
                        // Opening the jukebox stops the title music, so the chosen tracks play
                        // alone.
                        if (m_game.titleScreen.mCue != null)
                        {
                            m_game.titleScreen.mCue.Stop(AudioStopOptions.AsAuthored);
                            m_game.titleScreen.mCue = null;
                        }
                    }
                }
            }
            else if (m_currentMenu == m_levelSelectMenu)
            {
                if (menuchoice >= 0)
                {
                    // Menu item i maps to level i + 1, so the first entry, "URBAN CHAOS", loads
                    // level index 1.
                    m_game.setLevelIndex(menuchoice + 1);
                    m_currentMenu = null;
                    m_game.titleScreen.setStartGame();
                    
                }
                else if (menuchoice == -2)
                {
                    m_currentMenu = m_mainMenu;
                }
            } 
            else if (m_currentMenu == m_musicSelectMenu)
            {
                if (menuchoice >= 0)
                {
                    if (m_musicCue != null)
                    {
                        m_musicCue.Stop(AudioStopOptions.AsAuthored);
                    }
                    // Each choice stops the previous jukebox cue before playing the new one, so
                    // only one track plays.
                    m_musicCue = m_game.audioManager.playAndDispose((string)m_musicSelectMenu.getObject());
                }
                else if (menuchoice == -2)
                {
                    m_currentMenu = m_mainMenu;
                    if (m_musicCue != null)
                    {
                        m_musicCue.Stop(AudioStopOptions.AsAuthored);
                    }
                    // Leaving the jukebox restarts "music_level_0" as the title screen's cue,
                    // which exit later stops.
                    m_game.titleScreen.mCue = m_game.audioManager.playAndDispose("music_level_0");
                }
            }


            


            // Both paths set 9 lives; a start from level select skips the story and goes straight
            // to loading.
            if (m_game.titleScreen.getState() == TitleScreenState.newGame)
            {
                if (!m_newGame)
                {
                    m_game.numLives = 9;
                    m_transition = "load_level";
                }
                else
                {
                    m_game.numLives = 9;
                    m_transition = "story_intro";
                }
               
            }
            
        }
        public override void enter()
        {
            // Clearing m_loaded makes the next update with a valid pad load save data again in the
            // full version.
            m_loaded = false;
            m_game.fader.setTarg(0f);
            m_game.gameState.m_gameRendering = false;
            m_game.gameState.m_gameRunning = false;
            m_transition = null;
            m_currentMenu = m_mainMenu;
            m_mainMenu.reset();
            buildLevelSelectMenu();
        }
        private void buildLevelSelectMenu()
        {
            m_wasTrialOnEnter = Guide.IsTrialMode;
            // The menu is rebuilt from scratch with seven items. m_wasTrialOnEnter records the
            // trial state used, so update can spot leaving trial mode.
            m_levelSelectMenu.clear();
            for (int i = 0; i < 7; i++)
            {
                // is full (purchased) version of game
                if (!m_wasTrialOnEnter)
                {
                    // Items below highestLevelReached unlock: with 3, items 0 to 2 show names and
                    // items 3 to 6 show LOCKED.
                    if (i < m_game.highestLevelReached)
                    {
                        m_levelSelectMenu.addItem(m_levelNames[i], null, true);
                    }
                    else
                    {
                        m_levelSelectMenu.addItem("LOCKED", null, false);
                    }
                }
                else // is the DEMO version
                {
                    // In trial only the first two items can unlock, still limited by
                    // highestLevelReached; the rest show as not available.
                    if (i == 0 || i == 1) // choose either level 0 or level 1
                    {
                        if (i < m_game.highestLevelReached)
                        {
                            m_levelSelectMenu.addItem(m_levelNames[i], null, true);
                        }
                        else
                        {
                            m_levelSelectMenu.addItem("LOCKED", null, false);
                        }
                    }
                    else
                    {
                        m_levelSelectMenu.addItem("NOT AVAILABLE IN TRIAL", null, false);
                    }
                }
            }
        }
        public override void exit()
        {
            // Title music stops only when leaving for a level or the story; credits and
            // instructions leave it playing.
            if (m_transition == "load_level" || m_transition == "story_intro")
            {
                if (m_game.titleScreen.mCue != null)
                {
                    m_game.titleScreen.mCue.Stop(AudioStopOptions.AsAuthored);
                    m_game.titleScreen.mCue = null;
                }
            }
        }
        public override string getName()
        {
            return "title";
        }
        public override string getTransition()
        {
            return m_transition;
        }
    }
}
