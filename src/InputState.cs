using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class InputState : GameComponent
    {
        /// <summary>
        /// One wrapper per PlayerIndex, indexed by the enum's integer value; every slot is filled
        /// in Initialize, which must run before Update or any query.
        /// </summary>
        private MyGamePad[] myGamePad = new MyGamePad[4];

        /// <summary>
        /// -1 means no pad is locked and input is read from all four; otherwise the index of the
        /// only pad read.
        /// </summary>
        private int m_currentPad = -1;
        public InputState(Game game)
            : base(game)
        { }

        public void unlock()
        {
            m_currentPad = -1;
        }

        public override void Initialize()
        {
            // Populate our player state array
            myGamePad[(int)PlayerIndex.One] = new MyGamePad(PlayerIndex.One);
            myGamePad[(int)PlayerIndex.Two] = new MyGamePad(PlayerIndex.Two);
            myGamePad[(int)PlayerIndex.Three] = new MyGamePad(PlayerIndex.Three);
            myGamePad[(int)PlayerIndex.Four] = new MyGamePad(PlayerIndex.Four);
        }

        /// <summary>
        /// This method is called when this component should renew anything that needs to
        /// be refreshed once per frame
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            for (int i = 0; i < myGamePad.Length; i++)
            {
                myGamePad[i].Update(dt);
            }
        }

        /// <summary>
        /// adds the rumble to the current controller
        /// </summary>
        /// <param name="r"></param>
        public void addRumble(Rumble r)
        {
            // With no locked pad the rumble is silently dropped.
            if (m_currentPad != -1)
            {
                myGamePad[m_currentPad].addRumble(r);
            }
        }
        /// <summary>
        /// adds a rumble to every controller
        /// </summary>
        /// <param name="r"></param>
        public void addRumbleAll(Rumble r)
        {
            for (int i = 0; i < myGamePad.Length; i++)
            {
                // Each pad gets its own copy because MyGamePad counts the timer down in place;
                // sharing one instance would make it expire four times as fast.
                myGamePad[i].addRumble(new Rumble(r.m_timer, r.m_amt, r.m_lowAmt));
            }
        }

        /// <summary>
        /// This method gets the correct index in the array from the index
        /// in the player index.
        /// </summary>
        /// <param name="playerIndex"></param>
        /// <returns></returns>
        private int GetIndex(PlayerIndex playerIndex)
        {
            switch (playerIndex)
            {
                case PlayerIndex.One:
                case PlayerIndex.Two:
                case PlayerIndex.Three:
                case PlayerIndex.Four:
                    return (int)playerIndex;
                default:
                    return 0;
            }
        }

        public bool isPadValid()
        {
            if (m_currentPad == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether or not the button has just been pushed, on any controller
        /// or, if one is locked, on that controller only.
        /// </summary>
        /// <param name="button">the button to look for</param>
        /// <returns></returns>
        public bool isPressed(Buttons button)
        {
            return isPressed(button, false);
        }

        /// <param name="lockIfTrue">if true, if a controller presses this button, the controller
        /// will become the only controller that reads from the buttons</param>
        public bool isPressed(Buttons button, bool lockIfTrue)
        {
            bool pressed = false;

            if (m_currentPad == -1)
            {
                for (int i = 0; i < myGamePad.Length; i++)
                {
                    pressed |= myGamePad[i].isPressed(button);

                    // isPressed is asked a second time here; it has no side effects besides
                    // recording the button, so both calls agree within a frame.
                    if (lockIfTrue && myGamePad[i].isPressed(button))
                    {
                        m_currentPad = i;
                    }
                }
            }
            else
            {
                pressed = myGamePad[m_currentPad].isPressed(button);
            }

            return pressed;
        }

        public int whoIsPressed(Buttons button)
        {
            // Returns -1 when nobody pressed; if several did, the highest pad index is returned.
            int index = -1;

            for (int i = 0; i < myGamePad.Length; i++)
            {
                if (myGamePad[i].isPressed(button))
                    index = i;
            }

            return index;
        }

        /// <summary>
        /// Checks whether or not a button is being held down rather than pressed.
        /// </summary>
        /// <param name="button">the button to check</param>
        /// <returns></returns>
        public bool isHeld(Buttons button)
        {
            bool held = false;

            if (m_currentPad == -1)
            {
                for (int i = 0; i < myGamePad.Length; i++)
                {
                    held |= myGamePad[i].isHeld(button);
                }
            }
            else
            {
                held = myGamePad[m_currentPad].isHeld(button);
            }

            return held;
        }

        /// <summary>
        /// These accessors index with m_currentPad directly, so they need a locked pad; with -1 the
        /// array access throws. Check isPadValid first.
        /// </summary>
        public bool multiPress()
        {
            return myGamePad[m_currentPad].multiPress();
        }

        public Buttons lastPressed()
        {
            return myGamePad[m_currentPad].lastPressed();
        }

        public Vector2 leftStickDir()
        {
            return myGamePad[m_currentPad].leftStickDir;
        }

        public Vector2 rightStickDir()
        {
            return myGamePad[m_currentPad].rightStickDir;
        }
    }
}
