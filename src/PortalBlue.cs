/*
 * Shows the portalB sprite map as a looping animation at a fixed position; no frame rate is set
 * here, so the Sprite's own rate applies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class PortalBlue : GenericAnimation
    {
        public PortalBlue(Vector2 position, Scene scene) : base(position, scene)
        {
            this.mSprite.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.portalB));
            this.mSprite.setOrigin(mOriginPosition);
            this.mSprite.frameMgr.play();
            this.mSprite.frameMgr.setRepeat(true);
        }
    }
}
