/*
 * Holds every pickup of a level and drives them as a group. update and draw only touch actors that
 * overlap the camera's 1280x720 screen rectangle, and draw also skips actors whose mAlive is
 * false. One shared looping sprite is moved to each visible item's origin and drawn under the
 * item's own draw, which adds the collected animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lolKitty
{
    class Collectables
    {
        private Scene mScene;
        /// <summary>
        /// Items are never removed from this list, so getTotal also counts the ones already
        /// collected.
        /// </summary>
        private List<Actor> mCollectableList = new List<Actor>();
        /// <summary>
        /// A single Sprite serves every item, so all items show the same idle frame; setSprite
        /// loads it with repeat turned on.
        /// </summary>
        private Sprite mSprite = new Sprite();

        public Collectables(Scene Scene)
        {
            mScene = Scene;
        }

        public int getTotal()
        {
            return mCollectableList.Count();
        }

        public void setSprite(SpriteModel model)
        {
            mSprite.loadSpriteMap(mScene.mSpriteReg.get(model));
            mSprite.frameMgr.setRepeat(true);
        }

        public void add(Collect collect)
        {
            mCollectableList.Add(collect);
        }

        public void update(GameTime gameTime)
        {
            mSprite.update(gameTime);
            for (int a = 0; a < mCollectableList.Count; a++)
            {
                if (mCollectableList[a].onScreenActive(mScene.mCamera.getScreenRect(1280, 720)))
                {
                    mCollectableList[a].update(gameTime);
                }
            }
        }

        public void draw(SpriteBatch spriteBatch)
        {
            for (int a = 0; a < mCollectableList.Count; a++)
            {
                if (mCollectableList[a].onScreenActive(mScene.mCamera.getScreenRect(1280, 720)) && mCollectableList[a].mAlive == true)
                {
                    mSprite.setOrigin(mCollectableList[a].mOriginPosition);
                    mSprite.draw(spriteBatch);
                    mCollectableList[a].draw(spriteBatch);
                }
            }
        }
    }
}
