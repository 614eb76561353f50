/*
 * Shows the portalO sprite map as a looping animation at a fixed position; no frame rate is set
 * here, so the Sprite's own rate applies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class PortalOrange : GenericAnimation
    {
        public PortalOrange(Vector2 position, Scene scene) : base(position, scene)
        {
            this.mSprite.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.portalO));
            this.mSprite.setOrigin(mOriginPosition);
            this.mSprite.frameMgr.play();
            this.mSprite.frameMgr.setRepeat(true);
        }
    }
}
