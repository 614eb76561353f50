/*
 * Cuts one or more sprite-sheet textures into equal cells, one animation frame each, and records
 * which texture and pixel corner each frame uses. Cells are taken row by row within each texture,
 * then texture by texture, until the frame count is reached. A map also carries two draw offsets,
 * chosen by facing.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace lolKitty
{
  /// <summary>
  /// One cell: sheetID indexes the map's texture array and origin is the cell's top-left pixel.
  /// </summary>
  class Frame
  {
    public int sheetID;
    public Vector2 origin;

    public Frame(int pSheet, Vector2 pOrigin)
    {
      sheetID = pSheet;
      origin = pOrigin;
    }
  }

  class SpriteMap
  {
    public Texture2D[] texture;
    Vector2 dimension = new Vector2();

    public Vector2 offset = new Vector2(0, 0);
    Vector2 localPositionFlip = new Vector2(0, 0);

    int totalFrames;
    int pxWidth;
    int pxHeight;
    SpriteModel spriteModel;

    public Frame[] frames;


    /// <summary>
    /// Integer division drops partial cells at the right and bottom edges. For example, a 512×256
    /// texture with 128×128 cells gives a 4×2 grid: frames 0 to 3 start at (0,0) through (384,0),
    /// and frames 4 to 7 at y 128. If totalFrames is 6, the last two cells are skipped. If the
    /// textures hold fewer cells than totalFrames, the trailing frames stay null. dimension ends up
    /// holding the last texture's grid.
    /// </summary>
    public SpriteMap(SpriteModel pSpriteModel, Texture2D[] pTexture, int pTotalFrames, int pWidth, int pHeight, Vector2 pOrigin, Vector2 pOriginFlipped)
    {
      spriteModel = pSpriteModel;
      texture = pTexture; totalFrames = pTotalFrames; pxWidth = pWidth; pxHeight = pHeight; 
      offset = pOrigin; localPositionFlip = pOriginFlipped;

      //
      // This is the initialization to build the texture into frame by frame increments.
      //
      frames = new Frame[totalFrames];
      int cnt = 0;
      for (int i = 0; i < texture.Length; i++)
      {
        dimension.X = Math.Abs(pTexture[i].Width / pWidth);
        dimension.Y = Math.Abs(pTexture[i].Height / pHeight);

        for (int j = 0; j < dimension.Y; j++)
        {
          for (int x = 0; x < dimension.X; x++)
          {
            if (cnt < totalFrames)
            {
              frames[cnt] = new Frame(i, new Vector2(x * pxWidth, j * pxHeight));
              cnt++;
            }
          }
        }
      }
    }

    public SpriteMap(SpriteModel pSpriteModel, Texture2D[] pTexture, int pTotalFrames, int pWidth, int pHeight)
      : this(pSpriteModel, pTexture, pTotalFrames, pWidth, pHeight, new Vector2(0, 0), new Vector2(0, 0))
    {
    }

    /// <summary>
    /// Leaves the textures and frames null.
    /// </summary>
    public SpriteMap()
    {
    }

    public int getTotalFrames()
    {
      return totalFrames;
    }

    public Vector2 getFrameDimensions()
    {
      return dimension;
    }

    public int getWidth()
    {
      return pxWidth;
    }

    public int getHeight()
    {
      return pxHeight;
    }

    public SpriteModel getSpriteModel()
    {
      return spriteModel;
    }

    /// <summary>
    /// Left gets the flipped offset; any other direction gets the normal one.
    /// </summary>
    public Vector2 getPosition(Direction dir)
    {
      if (dir == Direction.Left)
      {
        return localPositionFlip;
      }
      else
      {
        return offset;
      }
    }

    /// <summary>
    /// Only FlipHorizontally counts as flipped; any other effect value returns the normal offset.
    /// </summary>
    public Vector2 getPosition(SpriteEffects fx)
    {
      if (fx == SpriteEffects.FlipHorizontally)
      {
        return localPositionFlip;
      }
      else
      {
        return offset;
      }
    }
  }
}
