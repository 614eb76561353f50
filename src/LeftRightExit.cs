using Microsoft.Xna.Framework;

namespace lolKitty
{
    /// <summary>
    /// The exit sign for a way out to the left or right.
    /// </summary>
    class LeftRightExit : UpDownExit
    {
        public LeftRightExit(Vector2 position, Scene scene, ActivateType activateType)
            : base(position, scene, activateType, "image\\LeftRightExit")
        {
        }
    }
}
