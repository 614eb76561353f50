using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    /// <summary>
    /// Exit sign shown beside a finish zone, with the way out up or down; it has no box and
    /// ignores collisions.
    /// </summary>
    class UpDownExit : Actor
    {
        Texture2D mTexture;

        public UpDownExit(Vector2 position, Scene scene, ActivateType activateType)
            : this(position, scene, activateType, "image\\UpDownExit")
        {
        }

        protected UpDownExit(Vector2 position, Scene scene, ActivateType activateType, string sign) : base(activateType, scene)
        {
            mOriginPosition = position;
            mTexture = scene.mContent.Load<Texture2D>(sign);
        }

        public override void update(GameTime gameTime)
        {
        }

        public override void draw(SpriteBatch spriteBatch)
        {
            if (!mVisible) { return; }
            spriteBatch.Draw(mTexture, mOriginPosition, Color.White);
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
