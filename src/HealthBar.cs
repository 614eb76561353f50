/*
 * Draws a horizontal bar from two textures split at fraction m_amt. The left share comes from the
 * full texture and the rest from the empty one, each cut from the matching part of its source
 * image.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    class HealthBar
    {
        Texture2D mEmptyTex;
        Texture2D mFullTex;

        Vector2 m_pos;
        float m_amt;

        float m_width;
        float m_height;

        public HealthBar(string empty, string full, Game1 game, Vector2 pos, float amt, float width, float height)
        {
            m_width = width;
            m_height = height;
            mFullTex = game.Content.Load<Texture2D>(full);
            mEmptyTex = game.Content.Load<Texture2D>(empty);
            m_pos = pos;
            m_amt = amt;
            
        }

        public void setAmount(float amt)
        {
            m_amt = amt;
        }

        /// <summary>
        /// Expects m_amt in 0..1. For the boss bar, width 870.4 and amount 0.5 give a 435-pixel
        /// full part at x 100 and the empty part starting at x 535.
        /// </summary>
        public void draw(SpriteBatch sb)
        {
                       
            sb.Draw(mFullTex,new Rectangle((int)m_pos.X, (int)m_pos.Y, (int)(m_width * m_amt), (int)m_height), new Rectangle(0,0,(int)(mFullTex.Width * m_amt) , mFullTex.Height), Color.White);
            sb.Draw(mEmptyTex, new Rectangle((int)(m_pos.X + m_width*m_amt), (int)m_pos.Y, (int)(m_width * (1.0f - m_amt)), (int)m_height), new Rectangle((int)(mEmptyTex.Width * m_amt), 0, (int)(mEmptyTex.Width * (1.0f - m_amt)), mEmptyTex.Height), Color.White);
        }
    }
}
