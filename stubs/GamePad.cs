// Stand-in for the Xbox 360 controller: MyGamePad's GamePad calls land here. Pad one is read
// from the keyboard (arrows = left stick, A B X Y = buttons, Enter = Start, Q / E = shoulders),
// or is the state a test hands in; pads two to four are disconnected and vibration is ignored.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    static class GamePad
    {
        public static GamePadState? State;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
            {
                return new GamePadState();
            }
            if (State.HasValue)
            {
                return State.Value;
            }
            KeyboardState keys = Keyboard.GetState();
            Vector2 stick = new Vector2(axis(keys, Keys.Left, Keys.Right), axis(keys, Keys.Down, Keys.Up));
            Buttons buttons = 0;
            buttons |= keys.IsKeyDown(Keys.A) ? Buttons.A : 0;
            buttons |= keys.IsKeyDown(Keys.B) ? Buttons.B : 0;
            buttons |= keys.IsKeyDown(Keys.X) ? Buttons.X : 0;
            buttons |= keys.IsKeyDown(Keys.Y) ? Buttons.Y : 0;
            buttons |= keys.IsKeyDown(Keys.Enter) ? Buttons.Start : 0;
            buttons |= keys.IsKeyDown(Keys.Q) ? Buttons.LeftShoulder : 0;
            buttons |= keys.IsKeyDown(Keys.E) ? Buttons.RightShoulder : 0;
            return new GamePadState(new GamePadThumbSticks(stick, Vector2.Zero), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }

        static float axis(KeyboardState keys, Keys negative, Keys positive)
        {
            return (keys.IsKeyDown(positive) ? 1f : 0f) - (keys.IsKeyDown(negative) ? 1f : 0f);
        }
    }
}
