/*
 * Places the foremanSign sprite map at a fixed position as an animation looping at 5 frames per
 * second; GenericAnimation's update and draw run it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class ForemanSign : GenericAnimation
    {
        public ForemanSign(Vector2 position, Scene scene) : base(position, scene)
        {
            this.mSprite.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.foremanSign));
            this.mSprite.setOrigin(mOriginPosition);
            this.mSprite.frameMgr.play();
            this.mSprite.frameMgr.setRepeat(true);
            this.mSprite.frameMgr.setFPS(5);
        }
    }
}
