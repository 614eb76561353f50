/*
 * Abstract base for game-flow states: enter and exit hooks, per-frame update and draw, a name, and
 * a transition string naming the next state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    abstract class State
    {

        public abstract void enter();

        public abstract void exit();

        public abstract void update(GameTime deltaTime);

        public abstract void draw();

        public abstract string getTransition();

        public abstract string getName();
    }
}
