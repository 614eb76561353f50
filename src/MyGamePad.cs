/*
 * Wraps one controller. Each Update shifts the last polled state into previous, polls the pad,
 * copies both thumbsticks and drives vibration from a list of timed rumbles. isPressed reports a
 * rising edge and isHeld a button down in both polls. Both compare the same two snapshots, so they
 * give the same answer however often they are called between Updates. isPressed also records the
 * button it saw, which the next Update moves into lastBtn for lastPressed. Only the buttons named
 * in each switch are recognised; any other button reads false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace lolKitty
{
    /// <summary>
    /// This class handles rumble as well as wrapping buttons that we've
    /// determined to be pressed with a state machine
    /// </summary>
    class MyGamePad
    {
        /// <summary>
        /// Snapshots from the latest and the prior Update. Every query reads only these, never the
        /// live pad.
        /// </summary>
        GamePadState current, previous;
        /// <summary>
        /// currentBtn is written by isPressed during a frame; lastBtn is that value as it stood
        /// when Update last ran.
        /// </summary>
        Buttons lastBtn, currentBtn;
        public Vector2 leftStickDir, rightStickDir;

        /// <summary>
        /// Rumble objects are ticked in place, so each should belong to one pad. A shared instance
        /// would lose dt once per pad each frame.
        /// </summary>
        List<Rumble> m_rumbles = new List<Rumble>();

        PlayerIndex playerIndex;

        public MyGamePad(PlayerIndex index)
        {
            playerIndex = index;
            Initialize();
        }

        private void Initialize()
        {
            
        }

        /// <summary>
        /// Update cycles our fields, updates all rumbles, and for whatever reason checks
        /// whether or not rumbles were
        /// finished
        /// </summary>
        /// <param name="dt"></param>
        public void Update(float dt)
        {
            // This must come before polling, so that lastBtn captures what isPressed recorded
            // since the previous Update.
            lastBtn = currentBtn;

            // previous takes the old snapshot before the new poll, which is what makes edge
            // detection in isPressed and isHeld work.
            previous = this.current;
            current = GamePad.GetState(this.playerIndex);

		    leftStickDir = current.ThumbSticks.Left;
		    rightStickDir = current.ThumbSticks.Right;

            //Check rumbles
            List<Rumble> done = new List<Rumble>();

            float amt = 0.0f;
            float lowAmt = 0.0f;

            foreach (Rumble r in m_rumbles)
            {
                // A rumble whose timer drops below zero is left out of this frame's sum straight
                // away.
                r.m_timer -= dt;

                if (r.m_timer < 0)
                {
                    done.Add(r);
                    continue;
                }

                amt += r.m_amt;
                lowAmt += r.m_lowAmt;
            }

            // Overlapping rumbles add up but are capped, so two rumbles of 0.7 drive the motor at
            // 1.0.
            amt = MathHelper.Clamp(amt, 0.0f, 1.0f);
            lowAmt = MathHelper.Clamp(lowAmt, 0.0f, 1.0f);

            // SetVibration takes the left (low-frequency) motor first, so lowAmt drives the left
            // motor and amt the right.
            GamePad.SetVibration(this.playerIndex, lowAmt, amt);

            // Expired rumbles are removed after the loop because removing from a List while a
            // foreach enumerates it throws.
            foreach (Rumble r in done)
            {
                m_rumbles.Remove(r);
            }

        }

        public void addRumble(Rumble r)
        {
            m_rumbles.Add(r);
        }

        /// <summary>
        /// whether or not the button is being held on this particular gamepad
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public bool isHeld(Buttons button)
        {
            // Held means down in both snapshots, so the first frame of a press reports pressed but
            // not held. Only X, Y and the shoulders are checked.
            switch (button)
            {
                case Buttons.X:
                    if (current.Buttons.X == ButtonState.Pressed)
                    {
                        if (previous.Buttons.X == ButtonState.Pressed)
                        {
                            return true;
                        }
                    }
                    break;
                case Buttons.Y:
                    if (current.Buttons.Y == ButtonState.Pressed)
                    {
                        if (previous.Buttons.Y == ButtonState.Pressed)
                        {
                            return true;
                        }
                    }
                    break;
                case Buttons.LeftShoulder:
                    if (current.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        if (previous.Buttons.LeftShoulder == ButtonState.Pressed)
                        {
                            return true;
                        }
                    }
                    break;
                case Buttons.RightShoulder:
                    if (current.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        if (previous.Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }


        public bool isPressed(Buttons button)
        {
            // A disconnected pad reports no presses at all.
            if (current.IsConnected)
            {
                switch (button)
                {
                    case Buttons.A:
                        if (current.Buttons.A == ButtonState.Pressed)
                        {
                            // A button counts once when it is pressed now and was released at the
                            // previous poll; holding it returns false on later frames.
                            if (previous.Buttons.A == ButtonState.Released)
                            {
                                // Recorded for lastPressed, which sees it only after the next
                                // Update.
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.B:
                        if (current.Buttons.B == ButtonState.Pressed)
                        {
                            if (previous.Buttons.B == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.X:
                        if (current.Buttons.X == ButtonState.Pressed)
                        {
                            if (previous.Buttons.X == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.Y:
                        if (current.Buttons.Y == ButtonState.Pressed)
                        {
                            if (previous.Buttons.Y == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.LeftShoulder:
                        if (current.Buttons.LeftShoulder == ButtonState.Pressed)
                        {
                            if (previous.Buttons.LeftShoulder == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.RightShoulder:
                        if (current.Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            if (previous.Buttons.RightShoulder == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                    case Buttons.Start:
                        if (current.Buttons.Start == ButtonState.Pressed)
                        {
                            if (previous.Buttons.Start == ButtonState.Released)
                            {
                                currentBtn = button;
                                return true;
                            }
                        }
                        break;
                }
            }


            return false;
        }

        public bool multiPress()
        {
            // Counts the face and shoulder buttons currently down, with Start excluded. A plus X
            // gives 2 and returns true; a single button returns false.
            int numPressed = 0;

            if (current.Buttons.A == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (current.Buttons.B == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (current.Buttons.X == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (current.Buttons.Y == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (current.Buttons.LeftShoulder == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (current.Buttons.RightShoulder == ButtonState.Pressed)
            {
                numPressed += 1;
            }

            if (numPressed > 1)
            {
                return true;
            }

            return false;
        }

        public Buttons lastPressed()
        {
            return lastBtn;
        }
    }
}
