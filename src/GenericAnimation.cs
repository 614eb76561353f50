/*
 * Base for decorative scene animations: a subclass constructor loads and starts mSprite, and this
 * class updates it while mActive and draws it while mVisible. It takes no part in collision, since
 * the bounding rectangle is empty and hits are ignored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    abstract class GenericAnimation : Actor
    {
        public Sprite mSprite = new Sprite();

        public GenericAnimation(Vector2 position, Scene scene) : base(scene)
        {
            mOriginPosition = position;
        }

        public override void update(GameTime gameTime)
        {
            if (!mActive) { return; }
            mSprite.update(gameTime);
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (!mVisible) { return; }
            mSprite.draw(spriteBatch);
        }

        public override void defaultResponse(Vector2 hitPosition)
        {
        }

        public override Rectangle getBoundingRect()
        {
            return new Rectangle();
        }
    }
}
