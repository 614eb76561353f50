/*
 * Draws one animated sprite: a sprite map supplies the textures and frame size, the frame manager
 * supplies the current frame's sheet and source origin, and the sprite adds a world origin, a
 * facing-dependent offset, scale, colour and layer depth. Facing is stored as a horizontal flip
 * relative to the direction the art was drawn in, set with calibrateDir.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
#region Sprite

class Sprite
{
	public FrameMgr frameMgr = new FrameMgr();
	private SpriteEffects fx;
    private int mLayerDepth;

	Vector2 mLeftOffset = new Vector2(0,0);
	Vector2 mRightOffset = new Vector2(0,0);
    Vector2 mOriginPosition = new Vector2(0, 0);
	SpriteMap spriteMap = new SpriteMap();
	Vector2 scale = new Vector2(1,1);
	Color color = Color.White;
    Direction mDefaultDir = Direction.Right;

	public Sprite() 
	{
	}
	
	public SpriteMap getSpriteMap()
	{
        return spriteMap;
	}

    public void setLayerDepth(int depth)
    {
        mLayerDepth = depth;
    }

	public void setSprite(SpriteMap pSpriteMap)
	{
        spriteMap = pSpriteMap;
	}

    public void calibrateDir(Direction dir)
    {
        mDefaultDir = dir;
    }

	/// <summary>
	/// local is used when unflipped and flipped when the sprite is mirrored; for an origin at x 500
	/// with local (−70, 0), the unflipped sprite draws from x 430.
	/// </summary>
	public void setLocalPositions(Vector2 local, Vector2 flipped)
	{
		mLeftOffset = local;
        mRightOffset = flipped;
	}

    public void setOrigin(Vector2 world)
    {
        mOriginPosition = world;
    }

	public Vector2 getPosition()
	{
		if (fx == SpriteEffects.FlipHorizontally) return mOriginPosition + mRightOffset;
		return mOriginPosition + mLeftOffset;
	}

	public void setColor(Color pColor)
	{
		color = pColor;
	}

	public Color getColor()
	{
		return color;
	}

	public SpriteEffects getFX()
	{
		return fx;
	}

	public Vector2 getScale()
	{
		return scale;
	}

	public void setScale(Vector2 pScale)
	{
		scale = pScale;
	}

	/// <summary>
	/// Only a different model replaces the map and resets the frame manager, so repeated calls with
	/// the current map leave the animation where it is.
	/// </summary>
	public void loadSpriteMap(SpriteMap pSpriteMap)
	{
		if (pSpriteMap.getSpriteModel() != spriteMap.getSpriteModel())
		{
			spriteMap = pSpriteMap;
			frameMgr.LoadSpriteMap(spriteMap, 25, true);
		}
	}

	public void update(GameTime gameTime)
	{
		frameMgr.update(gameTime);
	}

    public void flip(Direction dir)
    {
        // Mirrored whenever the requested direction differs from the calibrated default one.
        if (dir != mDefaultDir)
        {
            fx = SpriteEffects.FlipHorizontally;
        }
        else
        {
            fx = SpriteEffects.None;
        }
    }

	public void flip()
	{
		if (fx == SpriteEffects.None)
		{
			fx = SpriteEffects.FlipHorizontally;
		}
		else
		{
			fx = SpriteEffects.None;
		}
	}

	public void draw(SpriteBatch spriteBatch)
	{
		// Width and height are divided by scale: a 200-pixel frame at scale 1.5 is drawn 133
		// pixels wide.
		Rectangle destination = new Rectangle((int)getPosition().X + (int)getSpriteMap().getPosition(getFX()).X, (int)getPosition().Y + (int)getSpriteMap().getPosition(getFX()).Y,
													(int)(getSpriteMap().getWidth()/getScale().X), (int)(getSpriteMap().getHeight()/getScale().Y));
		
		Rectangle source = new Rectangle((int)frameMgr.getOrigin().X, (int)frameMgr.getOrigin().Y, getSpriteMap().getWidth(), getSpriteMap().getHeight()); 
		
		spriteBatch.Draw(getSpriteMap().texture[frameMgr.getSheetID()], //texture
					   destination,	       
					   source,
					   getColor(), //colour
					   0, //rotation
					   new Vector2(0,0), //origin
					   getFX(), //effects
                       mLayerDepth); //depth
	}
}
#endregion
}
