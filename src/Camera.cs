/*
 * Computes a 2D camera's top-left world offset from a player position each frame, and turns it
 * into a draw transform and a visible rectangle. updatePosition follows the mode set through
 * setState. It moves the camera only when the player leaves a margin band, clamps it to the
 * level's pixel size, applies any minimum and maximum limits, and counts down the shake timer.
 * getTransformMatrix and both getScreenRect overloads read the stored position through
 * getShakenPosition, so they reflect the last updatePosition call.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class Camera
    {
        CameraState mState;
        float m_shakeDown;
        Vector2 position = new Vector2(0,0);

		/// <summary>
		/// In oneWay mode, holds the largest player X seen so far; it starts at 0 and only ever
		/// grows.
		/// </summary>
		float m_lowest;

        bool m_minPositionSet = false;
        bool m_maxPositionSet = false;

        Vector2 m_minPosition;
        Vector2 m_maxPosition;

        /// <summary>
        /// Becomes true once the camera has reached the minimum on both axes; until then the
        /// minimum is not enforced.
        /// </summary>
        bool m_minPositionAccomplished;

        public Camera()
        {
            position = new Vector2(0, 0);
            m_minPositionSet = false;

			zoom = 1.0f;
        }

		public void setMinPosition( Vector2 pos )
		{
            m_minPositionSet = true;
            // Clearing the flag lets the camera travel toward a new minimum before it is held
            // there.
            m_minPositionAccomplished = false;
            m_minPosition = pos;
        }

		public void setMaxPosition( Vector2 pos )
		{
		    m_maxPositionSet = true;

		    m_maxPosition = pos;
		}

        public void setState(CameraState state)
        {
            mState = state;
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public float zoom { get; set; }

        public void setShake( float time )
		{
            m_shakeDown = time;
        }

		public void updatePosition(Vector2 playerPosition, Viewport viewport, Vector2 pxTileSize, Vector2 levelDimensions, Vector2 margin, GameTime time)
		{
            // A locked camera keeps its position and also stops the shake countdown, because that
            // countdown runs at the end of this method.
            if (mState == CameraState.locked)
            {
                return;
            }

            // Each call starts from half the viewport size, not from the previous frame's
            // position.
            position.X = (viewport.Width * 0.5f);
			position.Y = (viewport.Height * 0.5f);

            var marginWidth = viewport.Width * margin.X;
            var marginHeight = viewport.Height * margin.Y;

			float targetPosition = playerPosition.X;

			// The horizontal target never moves back: a player at X 300 and then 200 keeps the
			// target at 300.
			if( mState == CameraState.oneWay )
			{
				if( targetPosition < m_lowest )
				{
					targetPosition = m_lowest;
				}
				else
				{
					m_lowest = targetPosition;
				}
			}

			float cameraMarginLeft = position.X + marginWidth;
			float cameraMarginRight = (position.X + viewport.Width) - marginWidth;

            float cameraMarginUp = position.Y + marginHeight;
            float cameraMarginDown = (position.Y + viewport.Height) - marginHeight;

            float distance = 0.0f;

            // Distance is how far the target lies outside the band. A left edge of 100 and a
            // target of 60 give -40; inside the band it stays 0.
            if (targetPosition < cameraMarginLeft)
            {
                distance = (targetPosition - cameraMarginLeft);
            }
            else if ( targetPosition > cameraMarginRight)
			{
                distance = (targetPosition - cameraMarginRight); 
            }

            // Level width in pixels minus the viewport width is the furthest right the top-left
            // corner may go.
            var rightbounds = (pxTileSize.X * levelDimensions.X) - viewport.Width;

			position.X = MathHelper.Clamp(position.X + distance, 0, rightbounds );

			distance = 0;

			if( playerPosition.Y < cameraMarginUp )
			{
				distance = (playerPosition.Y - cameraMarginUp);
            }
			else if( playerPosition.Y > cameraMarginDown )
			{
				distance = (playerPosition.Y - cameraMarginDown);
			}

		    var bottombounds = (pxTileSize.Y * levelDimensions.Y) - viewport.Height;

            position.Y = MathHelper.Clamp(position.Y + distance, 0, bottombounds);

            // The minimum only holds the camera after one frame has ended at or beyond it on both
            // axes. Before that, the camera may sit below the minimum while it catches up.
            if ( m_minPositionSet )
            {
                bool accomplished = true;
                if (position.X < m_minPosition.X)
                {
                    if (m_minPositionAccomplished)
                    {
                        position.X = m_minPosition.X;
                    }

                    accomplished = false;
                }

                if (position.Y < m_minPosition.Y)
                {
                    if (m_minPositionAccomplished)
                    {
                        position.Y = m_minPosition.Y;
                    }

                    accomplished = false;
                }

                if (accomplished)
                {
                    m_minPositionAccomplished = true;
                }
            }

            // The maximum is enforced at once and is applied after the level clamp, so it can
            // override that clamp.
            if( m_maxPositionSet )
            {
                if (position.X > m_maxPosition.X)
                {
                    position.X = m_maxPosition.X;
                }

                if (position.Y > m_maxPosition.Y)
                {
                    position.Y = m_maxPosition.Y;
				}
			}
        
            // Shake time falls by the elapsed seconds and stops at zero.
            m_shakeDown -= (float)time.ElapsedGameTime.TotalSeconds;
            if( m_shakeDown < 0 )
            {
                m_shakeDown = 0;
            }
        }

        private Vector2 getShakenPosition()
        {
            // The offset swings on sine and cosine at different rates with an amplitude of shake
            // time × 15. With 0.5 s left the offset reaches up to 7.5 pixels, and with zero time
            // left there is no offset.
            Vector2 off = new Vector2((float)Math.Sin(m_shakeDown * 40), (float)Math.Cos(m_shakeDown * 25)) * (m_shakeDown * 15);
            return position + off;
        }


		public Matrix getTransformMatrix( Vector2 viewport )
		{
            Vector2 finalpos = getShakenPosition();
			Matrix m = Matrix.CreateScale (zoom);

			// Scale is applied first, then the zoomed position is subtracted; the int casts keep
			// the translation on whole pixels.
			m *= Matrix.CreateTranslation((int)(-finalpos.X * zoom), (int)(-finalpos.Y * zoom), 0);

			return m;
		}


		public Rectangle getScreenRect( Viewport viewport )
		{
            Vector2 finalpos = getShakenPosition();
			// Coordinates are truncated to int, and the size is taken from the viewport without
			// any zoom adjustment.
			return new Rectangle((int)finalpos.X, (int)finalpos.Y, viewport.Width, viewport.Height);
		}

		public Rectangle getScreenRect( int width, int height)
		{
            Vector2 finalpos = getShakenPosition();
            return new Rectangle( (int)finalpos.X, (int)finalpos.Y, width, height);
		}
	}
}
