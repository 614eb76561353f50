/*
 * Base class for scene objects that update, draw, report a bounding box and respond to hits.
 * Actors built with an ActivateType start inactive and hidden, and onScreenActive then sets
 * mActive, mVisible and mAudible from where the actor lies relative to the screen rectangle it is
 * given. flip, pause, resume and drawOverlay are defaults that subclasses can override.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    abstract class Actor
    {
        public Scene mScene;
        public bool mActive { get; set; }
        public bool mVisible { get; set; }
        public bool mAlive { get; set; }
        public bool mAudible { get; set; }
        public bool mShootable { get; set; }
        /// <summary>
        /// Chooses the rule onScreenActive applies; the two OffScreen kinds are replaced by
        /// OnScreen once they fire.
        /// </summary>
        protected ActivateType mActivateType;
        public Direction mDirection;        
        public Vector2 mOriginPosition = new Vector2(0, 0);
        public abstract void draw(SpriteBatch spriteBatch);
        public abstract void update(GameTime gameTime);
        public abstract Rectangle getBoundingRect();
        public abstract void defaultResponse(Vector2 hitPosition);

        public Actor(Scene scene)
        {
            mScene = scene;
            mActive = true;
            mVisible = true;
            mDirection = Direction.Right;
            mAlive = true;
            mAudible = true;
            mShootable = true;
        }

        public Actor(ActivateType activateType, Scene scene)
        {
            mScene = scene;
            mActive = false;
            mVisible = false;
            mDirection = Direction.Right;
            mAlive = true;
            mActivateType = activateType;
            mAudible = true;
            mShootable = true;
        }

        public void onScreenAudible(Rectangle audioArea)
        {
            // Rectangle is a struct, so this changes only the local copy. A 1280x720 area at the
            // origin grows by 320 and 180 on each side, to X -320..1600 and Y -180..900, and the
            // bounding box centre must fall inside it.
            audioArea.Inflate(audioArea.Width / 4, audioArea.Height / 4);
            Rectangle box = getBoundingRect();
            if (audioArea.Contains(box.Center.X, getBoundingRect().Center.Y))
            {
                mAudible = true;
            }
            else mAudible = false;
        }

        public bool onScreenActive(Rectangle screenArea)
        {
            if (mAlive == false)
                return false;

            if (mActivateType == ActivateType.none)
                return false;

            // Runs before the inflation below, so audio uses the quarter-size margin.
            onScreenAudible(screenArea);

            // Grows each side by the full width and height: a 1280x720 screen at the origin
            // becomes X -1280..2560 and Y -720..1440, so actors activate well before they scroll
            // into view.
            screenArea.Inflate(screenArea.Width / 1, screenArea.Height / 1);              // defalt for pickups and the like

            if (mActivateType == ActivateType.OnScreen)
            {
                if (screenArea.Contains((int)mOriginPosition.X, (int)mOriginPosition.Y))
                        mActive = true;
                else
                     mActive = false;

            }
            else if (mActivateType == ActivateType.OffScreenLeft)
             {
                 // Fires once the origin is left of the inflated area; switching to OnScreen makes
                 // later calls use the containment test instead.
                 if (mOriginPosition.X < screenArea.Left)
                 {
                     mActive = true;
                     mActivateType = ActivateType.OnScreen;
                 }
                 else
                     mActive = false;
            }
            else if (mActivateType == ActivateType.OffScreenRight)
            {
                 if (mOriginPosition.X > screenArea.Right)
                 {
                       mActive = true;
                       mActivateType = ActivateType.OnScreen;
                 }
                 else
                     mActive = false;
            }

            // Visibility uses the same containment test on the origin. An inactive actor is
            // visible only when its type is OnTrigger, whose mActive this method leaves unchanged,
            // and it lies in the area.
            if (mActive == true)
             {
                if (screenArea.Contains((int)mOriginPosition.X, (int)mOriginPosition.Y))
                     mVisible = true;
                 else
                     mVisible = false;
            }
            else
            {
                mVisible = false;

                 if (screenArea.Contains((int)mOriginPosition.X, (int)mOriginPosition.Y))
                {
                    if (mActivateType == ActivateType.OnTrigger)
                         mVisible = true;
                 }
            }

             // True when the actor should be updated or drawn; dead actors and ActivateType.none
             // return false earlier without touching the flags.
             return mActive | mVisible;
        }
        public virtual void flip(Direction direction)
         {
             mDirection = direction;
        }

        public virtual void pause()
        {
            
        }

        public virtual void resume()
         {
             
        }

        public virtual void drawOverlay(SpriteBatch sb)
        {

        }
    }
}
