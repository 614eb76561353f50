/*
 * A trigger whose action does nothing when the player enters its area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class TriggerCamera:Triggers
    {
        public TriggerCamera(Rectangle rect,Scene scene):base(rect,scene)
        {

        }

        // action
        override protected void action()
        {

        }
    }
}
