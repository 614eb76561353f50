/*
 * Serves as the base for area triggers: each active update tests a fixed rectangle against the
 * player's bounding box and calls the subclass's action on overlap, for as long as the overlap
 * lasts. Subclasses use mTriggered to act only once. Triggers ignore hits, draw nothing and report
 * an empty bounding rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace lolKitty
{
    abstract class Triggers : Actor
    {
        protected Rectangle mRectArea;
        protected TriggerState mTriggerState;
        protected Texture2D texture;
        protected bool mTriggered;

        // action
        abstract protected void action();

        // constructor
        public Triggers(Rectangle rect, Scene scene)
            : base(scene)
        {
            mRectArea = rect;
            mOriginPosition = new Vector2(rect.X, rect.Y);
            texture = scene.mContent.Load<Texture2D>("image/trigger");


        }
        public override void defaultResponse(Vector2 hitPosition)
        {
        }
        public override Rectangle getBoundingRect()
        {
            // Returns an empty rectangle; the real trigger area is kept only in mRectArea.
            return new Rectangle();
        }
        public override void update(GameTime gameTime)
        {
            // are we on?
            if (!mActive)
                return;

            // action runs on every overlapping update, so any one-shot behaviour is up to each
            // subclass.
            if (mRectArea.Intersects(mScene.mPlayer.getBoundingRect()))
            {
                action();

            }
        }
        public override void draw(SpriteBatch spriteBatch)
        {
        }
    }
}
