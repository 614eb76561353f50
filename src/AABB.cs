using Microsoft.Xna.Framework;

namespace lolKitty
{
    /// <summary>
    /// Axis-aligned collision box that follows an actor's origin. Each facing has its own offset
    /// from the origin: Direction.Left takes the flipped one, as Sprite and SpriteMap do.
    /// </summary>
    public class AABB
    {
        Vector2 mPosition;
        Vector2 mOffset;
        Vector2 mOffsetFlipped;
        Direction mDirection;
        int mWidth;
        int mHeight;

        public AABB(Vector2 position, int width, int height, Vector2 offset, Vector2 offsetFlipped, Direction direction)
        {
            mPosition = position;
            mWidth = width;
            mHeight = height;
            mOffset = offset;
            mOffsetFlipped = offsetFlipped;
            mDirection = direction;
        }

        public void setPosition(Vector2 position)
        {
            mPosition = position;
        }

        public void flip(Direction direction)
        {
            mDirection = direction;
        }

        /// <summary>
        /// The box's top-left corner in world pixels.
        /// </summary>
        public Vector2 getPosition()
        {
            return mPosition + (mDirection == Direction.Left ? mOffsetFlipped : mOffset);
        }

        public Rectangle getRect()
        {
            Vector2 position = getPosition();
            return new Rectangle((int)position.X, (int)position.Y, mWidth, mHeight);
        }

        public int getWidth()
        {
            return mWidth;
        }

        public int getHeight()
        {
            return mHeight;
        }

        /// <summary>
        /// Changes the height and moves the top by offsetY for both facings, so a crouch can keep
        /// the box's feet where they were.
        /// </summary>
        public void resizeHeight(int height, int offsetY)
        {
            mHeight = height;
            mOffset.Y = offsetY;
            mOffsetFlipped.Y = offsetY;
        }
    }
}
