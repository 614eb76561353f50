/*
 * Geometry helpers for rectangles. One gives the signed overlap depth of two rectangles, which
 * ScreenMap uses to push boxes out of tiles. The other is a 2D slab test that finds where a ray
 * first enters a rectangle.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Utility
{
    class Utility
    {
        /// <summary>
        /// Returns the offset that moves rectA out of rectB on each axis, signed away from rectB's
        /// centre; edges that only touch count as no overlap.
        /// </summary>
        public static Vector2 GetIntersectionDepth(Rectangle rectA, Rectangle rectB)
        {
            // Calculate half sizes.
            float halfWidthA = rectA.Width / 2.0f;
            float halfHeightA = rectA.Height / 2.0f;
            float halfWidthB = rectB.Width / 2.0f;
            float halfHeightB = rectB.Height / 2.0f;

            // Calculate centers.
            Vector2 centerA = new Vector2(rectA.Left + halfWidthA, rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(rectB.Left + halfWidthB, rectB.Top + halfHeightB);

            // Calculate current and minimum-non-intersecting distances between centers.
            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            float minDistanceX = halfWidthA + halfWidthB;
            float minDistanceY = halfHeightA + halfHeightB;

            // If we are not intersecting at all, return (0, 0).
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
                return Vector2.Zero;

            // Calculate and return intersection depths.
            float depthX = distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX;
            float depthY = distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY;

            // For example, A at (100,50) and B at (120,64), both 32x30: the centres differ by
            // (-20,-14) and the minimum distances are (32,30), so depth is (-12,-16). Both values
            // are negative because A lies up and left of B.
            return new Vector2(depthX, depthY);
        }

        /// <summary>
        /// Clips the ray's parameter range against the x slab and then the y slab, and an empty
        /// range means a miss. A ray parallel to an axis misses unless its origin lies inside that
        /// slab.
        /// </summary>
        public static float? Intersects(Rectangle rectangle, Ray ray)
        {
            // tmin starts at 0, so hits behind the origin are dropped and an origin inside the
            // rectangle returns 0.
            float tmin = 0.0f;
            float tmax = float.MaxValue;

            if (Math.Abs(ray.Direction.X) < 0.000001f)
            {
                if (ray.Position.X < rectangle.Left || ray.Position.X > rectangle.Right)
                {
                    return null;
                }
            }
            else
            {
                float invDirection = 1.0f / ray.Direction.X;
                float t1 = (rectangle.Left - ray.Position.X) * invDirection;
                float t2 = (rectangle.Right - ray.Position.X) * invDirection;

                if (t1 > t2)
                {
                    float temp = t1;
                    t1 = t2;
                    t2 = temp;
                }

                tmin = MathHelper.Max(t1, tmin);
                tmax = MathHelper.Min(t2, tmax);

                if (tmin > tmax)
                {
                    return null;
                }
            }

            if (Math.Abs(ray.Direction.Y) < 0.000001f)
            {
                if (ray.Position.Y < rectangle.Top || ray.Position.Y > rectangle.Bottom)
                {
                    return null;
                }
            }
            else
            {
                float invDirection = 1.0f / ray.Direction.Y;
                float t1 = (rectangle.Top - ray.Position.Y) * invDirection;
                float t2 = (rectangle.Bottom - ray.Position.Y) * invDirection;

                if (t1 > t2)
                {
                    float temp = t1;
                    t1 = t2;
                    t2 = temp;
                }

                tmin = MathHelper.Max(t1, tmin);
                tmax = MathHelper.Min(t2, tmax);

                if (tmin > tmax)
                {
                    return null;
                }
            }

            // The result is in multiples of the direction vector: a ray from (0,5) along (1,0)
            // enters a rectangle spanning x 10 to 20 and y 0 to 10 at 10.
            return tmin;
        }
    }
}
