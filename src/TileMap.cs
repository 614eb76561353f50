using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
    /// <summary>
    /// One screen's grid of tiles in one layer. Every slot holds a Tile; an empty Tile() is
    /// inactive and never drawn or collided with.
    /// </summary>
    public class TileMap
    {
        public Tile[,] tiles;
        Vector2 tile_pxSize;
        Vector2 tilemap_tileSize;

        public TileMap(Vector2 tilePixelSize, Vector2 tileCount, Vector2 position)
        {
            Initialize(tilePixelSize, tileCount, new Tile[(int)tileCount.X, (int)tileCount.Y]);
        }

        /// <summary>
        /// Takes the tiles read for this map; a slot left null keeps an empty Tile.
        /// </summary>
        public void Initialize(Vector2 tilePixelSize, Vector2 tileCount, Tile[,] tileArray)
        {
            tile_pxSize = tilePixelSize;
            tilemap_tileSize = tileCount;
            tiles = tileArray;
            for (int y = 0; y < tilemap_tileSize.Y; y++)
            {
                for (int x = 0; x < tilemap_tileSize.X; x++)
                {
                    if (tiles[x, y] == null)
                    {
                        tiles[x, y] = new Tile();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the active tiles that fall inside the visible area, each from the sheet cell at
        /// its tileSheetRef; offset is the map's top-left in world pixels.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, Texture2D sheet, Vector2 offset, Rectangle visible)
        {
            for (int y = 0; y < tilemap_tileSize.Y; y++)
            {
                for (int x = 0; x < tilemap_tileSize.X; x++)
                {
                    Tile tile = tiles[x, y];
                    Rectangle destination = new Rectangle((int)(offset.X + x * tile_pxSize.X), (int)(offset.Y + y * tile_pxSize.Y), (int)tile_pxSize.X, (int)tile_pxSize.Y);
                    if (tile.active == 1 && destination.Intersects(visible))
                    {
                        Rectangle source = new Rectangle((int)(tile.tileSheetRef.X * tile_pxSize.X), (int)(tile.tileSheetRef.Y * tile_pxSize.Y), (int)tile_pxSize.X, (int)tile_pxSize.Y);
                        spriteBatch.Draw(sheet, destination, source, Color.White);
                    }
                }
            }
        }
    }
}
