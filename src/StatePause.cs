using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace lolKitty {
  /// <summary>
  /// Freezes the level behind the fader: the scene is still drawn but not updated, and the
  /// kitty's and enemies' sounds are paused until Start resumes play.
  /// </summary>
  class StatePause : State {
    Game1 m_game;
    string m_transition;

    public StatePause(Game1 game) {
      m_game = game;
    }
    public override void draw() {}

    public override void update(GameTime time) {
      if (m_game.inputRegister.isPressed(Buttons.Start)) {
        m_transition = "playing";
      }
    }

    public override void enter() {
      m_game.fader.setTarg(0.5f);
      m_game.gameState.m_gameRendering = true;
      m_game.gameState.m_gameRunning = false;
      m_transition = null;
      m_game.scene.mPlayer.pause();
      foreach (Actor enemy in m_game.scene.mEnemyList) {
        enemy.pause();
      }
    }

    public override void exit() {
      m_game.scene.mPlayer.resume();
      foreach (Actor enemy in m_game.scene.mEnemyList) {
        enemy.resume();
      }
    }

    public override string getName() {
      return "pause";
    }

    public override string getTransition() {
      return m_transition;
    }

  }
}
