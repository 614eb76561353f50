/*
 * First game state. On entry it creates and initializes the title screen with the game's input
 * register and audio manager; its draw and update do nothing, and it always asks to move to
 * "title".
 */
using Microsoft.Xna.Framework;

namespace lolKitty {
  class StateInitialize : State {
    Game1 m_game;

    public StateInitialize(Game1 game) {
      m_game = game;
    }
    public override void draw() {}

    public override void update(GameTime time) {}

    public override void enter() {
      m_game.titleScreen = new TitleScreen(m_game, m_game.inputRegister, m_game.audioManager);
      m_game.titleScreen.Initialize();
    }

    public override void exit() {}

    public override string getName() {
      return "initialize";
    }

    public override string getTransition() {
      return "title";
    }

  }
}
