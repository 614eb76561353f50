/*
 * Holds the state of one sprite particle and counts down its life. A particle system owns it: it
 * calls update to age it, reads mAlive afterwards to decide whether to drop it, and sets position,
 * velocity and angle from outside.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class Particle
    {
        //Texture
        private Texture2D mTexture;

        //Time
        public float mLifeTime;
        /// <summary>
        /// Seconds lived so far; it starts at 0 and only grows.
        /// </summary>
        public float mLifeDelta;
        public bool mAlive;
        public float mAngle { get; set; }
        /// <summary>
        /// Not applied here; particle systems such as BulletShells integrate it into mAngle.
        /// </summary>
        public float mAngleVel { get; set; }
        public Vector2 mScale { get; set; }
        public Vector2 mVelocity { get; set; }
        public Vector2 mPosition { get; set; }
        public Color mColor = Color.White;


        public Particle(Texture2D texture, Vector2 position, Vector2 velocity, Vector2 scale, float angle, float lifeTime)
        {
            mAlive = true;
            mLifeTime = lifeTime;
            mTexture = texture;
            mAngle = angle;
            mScale = scale;
            mVelocity = velocity;
            mPosition = position;
        }

        /// <summary>
        /// A bare particle at the origin with no motion; callers set position and velocity
        /// afterwards.
        /// </summary>
        public Particle(Texture2D texture, float lifeTime)
        {
            mAlive = true;
            mLifeTime = lifeTime;
            mTexture = texture;
            mAngle = 0f;
            mScale = new Vector2(1f, 1f);
            mVelocity = new Vector2(0f, 0f);
            mPosition = new Vector2(0f, 0f);
        }

        public void update(GameTime gameTime)
        {
            mLifeDelta += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Uses >=, so a lifetime of 0 marks the particle dead on its first update.
            if (mLifeDelta >= mLifeTime)
            {
                mAlive = false;
            }
        }

        public void draw(SpriteBatch spriteBatch)
        {
            // With origin (0,0), the texture rotates and scales around its top-left corner rather
            // than its centre, and a null source draws the whole texture.
            spriteBatch.Draw(mTexture, mPosition, null, mColor, mAngle, new Vector2(0f, 0f), mScale, SpriteEffects.None, 0f);
        }
    }
}
