/*
 * Plain public boolean flags, all false by default, naming kitty actions plus a debug switch.
 */
namespace lolKitty
{
    class KittyAction
    {
        public bool KatMove = false;
        public bool KatFire = false;
        public bool KatJump = false;
        public bool KatStopFire = false;
        public bool KatCrouch = false;
        public bool KatStand = false;

        public bool Debug = false;
    }
}
