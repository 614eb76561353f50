/*
 * State for active play. Entering clears any pending transition, sets the fader target to 0 and
 * marks the game as rendering and running. Each update picks the next transition from the Start
 * button and the scene's state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace lolKitty {
  class StatePlaying : State {
    Game1 m_game;
    string m_transition;

    public StatePlaying(Game1 game) {
      m_game = game;
    }
    public override void draw() {}

    public override void update(GameTime time) {

      if (m_game.inputRegister.isPressed(Buttons.Start)) {
        m_transition = "pause";
      }

      // Game over sends play back to level index 0.
      if (m_game.scene.mState == SceneState.GameOver) {
        m_transition = "game_over";
        m_game.setLevelIndex(0);
      }
      // Because these checks run in order, a completed or failed scene overrides a Start press
      // made on the same frame.
      if (m_game.scene.mState == SceneState.Complete) {
        m_transition = "stats_overlay";
        m_game.setLevelIndex(m_game.getLevelIndex() + 1);
        // Finishing the level whose completion raises the index to 8 goes to "bsod" instead of
        // stats, and stops the scene's music cue if one exists.
        if (m_game.getLevelIndex() == 8) {
          m_transition = "bsod";
          if (m_game.scene != null && m_game.scene.mCue != null) {
            m_game.scene.mCue.Stop(AudioStopOptions.AsAuthored);
          }
        }
      }
    }

    public override void enter() {
      m_game.fader.setTarg(0.0f);
      m_game.gameState.m_gameRendering = true;
      m_game.gameState.m_gameRunning = true;
      m_transition = null;
    }

    public override void exit() {}

    public override string getName() {
      return "playing";
    }

    public override string getTransition() {
      return m_transition;
    }

  }
}
