/*
 * Stores a level as a grid of tilemaps in three layers (background, playing field, foreground) and
 * answers tile lookups, collision queries and drawing for it. Pixel positions are split into a
 * tilemap index and a tile index inside that map. Only the playing-field layer is used for lookups
 * and collision. The collision methods gather candidate active tiles with broadphase and then test
 * exact geometry. They use the literal sizes 32x30 per tile and 1280x720 per tilemap, which match
 * the stored sizes only for that layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Utility;
using lolKitty;

namespace lolKitty
{
    public class ScreenMap
    {
        internal TileMap[,] tileLayerBackground;
        internal TileMap[,] tileLayerPlayingfield;
        internal TileMap[,] tileLayerForeground;
        public Vector2 tile_pxSize;
        public Vector2 tilemap_pxSize;
        public Vector2 tilemap_tileSize;

        public Vector2 level_pxSize;
        public Vector2 level_tileSize;
        public Vector2 level_mapSize;
        public Texture2D[,] bgArtA;

        internal ScreenMap() { }

        /// <summary>
        /// Sizes multiply up from tile to tilemap to level. For example, with 32x30 px tiles,
        /// 40x24-tile maps and a 3x2 level, a tilemap is 1280x720 px and the level is 120x48 tiles
        /// and 3840x1440 px. The layer arrays are stored by reference.
        /// </summary>
        internal void Initialize(Vector2 levelSizeMaps, Vector2 tilemapSizeTiles, Vector2 tilePixelSize, TileMap[,] backgroundLayer, TileMap[,] playingfieldLayer, TileMap[,] foregroundLayer)
        {
            //Tiles setup
            tile_pxSize = tilePixelSize;

            tilemap_tileSize = tilemapSizeTiles;
            tilemap_pxSize = tilemap_tileSize * tile_pxSize;

            level_mapSize = levelSizeMaps;
            level_tileSize = level_mapSize * tilemap_tileSize;
            level_pxSize = level_tileSize * tile_pxSize;

            tileLayerBackground = backgroundLayer;
            tileLayerPlayingfield = playingfieldLayer;
            tileLayerForeground = foregroundLayer;
        }

        internal ScreenMap(Vector2 levelSizeMaps, Vector2 tilemapSizeTiles, Vector2 tilePixelSize)
        {
            //Tiles setup
            tile_pxSize = tilePixelSize;

            tilemap_tileSize = tilemapSizeTiles;
            tilemap_pxSize = tilemap_tileSize * tile_pxSize;

            level_mapSize = levelSizeMaps;
            level_tileSize = level_mapSize * tilemap_tileSize;
            level_pxSize = level_tileSize * tile_pxSize;

            tileLayerBackground = new TileMap[(int)level_mapSize.X, (int)level_mapSize.Y];
            tileLayerPlayingfield = new TileMap[(int)level_mapSize.X, (int)level_mapSize.Y];
            tileLayerForeground = new TileMap[(int)level_mapSize.X, (int)level_mapSize.Y];

            // Each layer gets one tilemap per grid cell, placed at its own pixel offset; with
            // 1280x720 px maps, map (1,0) sits at (1280,0).
            for (int j = 0; j < level_mapSize.Y; ++j)
            {
                for (int i = 0; i < level_mapSize.X; ++i)
                {
                    tileLayerBackground[i, j] = new TileMap(tile_pxSize, tilemap_tileSize, new Vector2(i * tilemap_pxSize.X, j * tilemap_pxSize.Y));
                    tileLayerPlayingfield[i, j] = new TileMap(tile_pxSize, tilemap_tileSize, new Vector2(i * tilemap_pxSize.X, j * tilemap_pxSize.Y));
                    tileLayerForeground[i, j] = new TileMap(tile_pxSize, tilemap_tileSize, new Vector2(i * tilemap_pxSize.X, j * tilemap_pxSize.Y));
                }
            }
        }

        /// <summary>
        /// Finds the playing-field tile under a pixel: dividing by the tilemap size picks the map,
        /// and the global tile index minus that map's first tile gives the local index. For
        /// example, with 32x30 tiles in 1280x720 maps, (1300,100) gives map (1,0), global tile
        /// (40,3) and local tile (0,3). Positions outside the grid give null.
        /// </summary>
        public Tile getTile(int x, int y)
        {
            Vector2 screenIndex = new Vector2((int)(x / tilemap_pxSize.X), (int)(y / tilemap_pxSize.Y));

            if (screenIndex.X < tileLayerPlayingfield.GetLength(0) && screenIndex.X >= 0 && screenIndex.Y < tileLayerPlayingfield.GetLength(1) && screenIndex.Y >= 0)
            {
                TileMap map = tileLayerPlayingfield[(int)screenIndex.X, (int)screenIndex.Y];
                Vector2 index = new Vector2((int)(x / tile_pxSize.X) - (int)(tilemap_tileSize.X * screenIndex.X), (int)(y / tile_pxSize.Y) - (int)(tilemap_tileSize.Y * screenIndex.Y));

                if (index.X < map.tiles.GetLength(0) && index.X >= 0 && index.Y < map.tiles.GetLength(1) && index.Y >= 0)
                {
                    Tile tile = new Tile();
                    // Tile is a reference type, so this returns the stored tile itself, and the
                    // screenIndex set next is written into the map's tile.
                    tile = map.tiles[(int)index.X, (int)index.Y];
                    tile.screenIndex = screenIndex;
                    return tile;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inflates the rectangle by inflation on every side, then samples a grid of points 32 px
        /// apart across and 30 px apart down, keeping the active tiles. For example, a 64x60 box
        /// inflated by (32,30) becomes 128x120, which gives 5 by 5 samples.
        /// </summary>
        private List<Tile> broadphase(Rectangle rect, Vector2 inflation)
        {
            List<Tile> list = new List<Tile>();
            rect.Inflate((int)inflation.X, (int)inflation.Y);

            int width = (int)(rect.Width / tile_pxSize.X) + 1;
            int height = (int)(rect.Height / tile_pxSize.Y) + 1;
            for (int j = 0; j < height; ++j)
            {
                for (int i = 0; i < width; ++i)
                {
                    Tile t = new Tile();
                    t = getTile(rect.X + 32 * i, (rect.Y + 30 * j));
                    if (t != null && t.active == 1) { list.Add(t); }
                }
            }
            return list;
        }

        /// <summary>
        /// Samples points 32 px apart along the rectangle's top row; for the 2-px-tall strips built
        /// by the ray collision, height comes out as 1, so one row is visited.
        /// </summary>
        private List<Tile> broadphase(Rectangle rect, Direction dir)
        {
            List<Tile> list = new List<Tile>();

            int width = (int)(rect.Width / tile_pxSize.X) + 1;
            int height = (int)(rect.Height / tile_pxSize.Y) + 1;
            for (int j = 0; j < height; ++j)
            {
                for (int i = 0; i < width; ++i)
                {
                    Tile t = new Tile();
                    t = getTile(rect.X + 32 * i, (rect.Y));
                    if (t != null && t.active == 1) { list.Add(t); }
                }
            }
            return list;
        }

        /// <summary>
        /// Casts a horizontal ray from its origin toward the screen rectangle's left or right edge
        /// and finds the nearest active tile it hits. A 2-px strip along the ray feeds broadphase.
        /// Each candidate tile becomes a 3D box spanning z -1 to 1, so the framework's
        /// Ray.Intersects can test it.
        /// </summary>
        public bool collision(Rectangle screen, Ray ray, Direction dir, ref Rectangle tileRect, ref float? distance)
        {
            bool hit = false;

            Rectangle rect;
            if (dir == Direction.Left)
            {
                rect = new Rectangle(screen.Left, (int)ray.Position.Y, Math.Abs((int)ray.Position.X - screen.Left), 2);
            }
            else
            {
                rect = new Rectangle((int)ray.Position.X, (int)ray.Position.Y, Math.Abs(screen.Right - (int)ray.Position.X), 2);
            }

            List<Tile> searchList = broadphase(rect, dir);
            for (int i = 0; i < searchList.Count; i++)
            {
                Tile t = searchList[i];

                BoundingBox bbox = new BoundingBox
                    (
                        new Vector3((t.index.X * 32) + (t.screenIndex.X * 1280), (t.index.Y * 30) + (t.screenIndex.Y * 720), -1),
                        new Vector3((int)t.index.X * 32 + (int)t.screenIndex.X * 1280 + 32, (int)t.index.Y * 30 + (int)t.screenIndex.Y * 720 + 30, 1)
                    );

                float? dist = ray.Intersects(bbox);

                if (dist > 0 && dist != null)
                {
                    if (dist < 640)
                    {
                        // Only hits nearer than 640 and nearer than the incoming distance are
                        // kept. distance must therefore start non-null, because comparing against
                        // null is always false and no hit would register. A hit at distance 0 is
                        // also ignored.
                        if (dist < distance)
                        {
                            hit = true;
                            tileRect = new Rectangle((int)t.index.X * 32 + (int)t.screenIndex.X * 1280, (int)t.index.Y * 30 + (int)t.screenIndex.Y * 720, 32, 30);
                            distance = dist;
                        }
                    }
                }
            }

            return hit;
        }

        /// <summary>
        /// Pushes an AABB out of overlapping playing-field tiles and returns the push in
        /// correction, as an offset from its start position. Each tile is tested against the box at
        /// its already-corrected position, so corrections add up and follow broadphase's order.
        /// </summary>
        public bool collision(AABB aabb, ref Vector2 correction)
        {
            bool hit = false;
            correction = aabb.getPosition();

            List<Tile> searchList = broadphase(aabb.getRect(), new Vector2(32, 30));
            if (searchList.Count == 0) { return false; }
            for (int i = 0; i < searchList.Count; i++)
            {
                //Find the depth and then the shortest correction vector
                Rectangle tileRect = new Rectangle((int)(searchList[i].screenIndex.X * 1280) + (int)(searchList[i].index.X * 32), (int)(searchList[i].screenIndex.Y * 720) + (int)(searchList[i].index.Y * 30), 32, 30);
                Rectangle boxRect = new Rectangle((int)correction.X, (int)correction.Y, aabb.getWidth(), aabb.getHeight());

                Vector2 depth = Utility.Utility.GetIntersectionDepth(boxRect, tileRect);
                if (depth != Vector2.Zero)
                {
                    hit = true;
                    // Each overlap is resolved along the shallower axis, and equal depths change
                    // nothing. For example, a 32x30 box at (100,50) against the tile at (120,64)
                    // has depth (-12,-16), so X becomes 88 and the returned offset is (-12,0).
                    if (Math.Abs(depth.X) < Math.Abs(depth.Y))
                    {
                        correction.X = (boxRect.X) + depth.X;                     
                    }
                    else if (Math.Abs(depth.X) > Math.Abs(depth.Y))
                    {
                        correction.Y = (boxRect.Y) + depth.Y;
                    }
                }
            }

            correction = correction - aabb.getPosition();
            return hit;
        }

        public Vector2 getTileMapIndex(int x, int y)
        {
            return new Vector2((int)(x / tilemap_pxSize.X), (int)(y / tilemap_pxSize.Y));
        }

        /// <summary>
        /// Draws one layer (0 background, 1 playing field, 2 foreground; other values draw
        /// nothing). It visits only the tilemaps the visible rectangle touches, capped at the
        /// grid's last row and column.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, Texture2D texture, Rectangle visible, int layerIndex)
        {
            Vector2 start = getTileMapIndex(visible.X, visible.Y);
            Vector2 end = getTileMapIndex(visible.X + visible.Width - 1, visible.Y + visible.Height - 1);// Rectangle location is top left, had to apply -1.

            switch (layerIndex)
            {
                case 0:
                    for (int j = (int)start.Y, maxY = (int)Math.Min(tileLayerBackground.GetLength(1) - 1, end.Y); j <= maxY; ++j)
                    {
                        for (int i = (int)start.X, maxX = (int)Math.Min(tileLayerBackground.GetLength(0) - 1, end.X); i <= maxX; ++i)
                        {
                            tileLayerBackground[i, j].draw(spriteBatch, texture, new Vector2(i * 1280, j * 720), visible);
                        }
                    }
                    break;
                case 1:
                    for (int j = (int)start.Y, maxY = (int)Math.Min(tileLayerPlayingfield.GetLength(1) - 1, end.Y); j <= maxY; ++j)
                    {
                        for (int i = (int)start.X, maxX = (int)Math.Min(tileLayerPlayingfield.GetLength(0) - 1, end.X); i <= maxX; ++i)
                        {
                            tileLayerPlayingfield[i, j].draw(spriteBatch, texture, new Vector2(i * 1280, j * 720), visible);
                        }
                    }
                    break;
                case 2:
                    for (int j = (int)start.Y, maxY = (int)Math.Min(tileLayerForeground.GetLength(1) - 1, end.Y); j <= maxY; ++j)
                    {
                        for (int i = (int)start.X, maxX = (int)Math.Min(tileLayerForeground.GetLength(0) - 1, end.X); i <= maxX; ++i)
                        {
                            tileLayerForeground[i, j].draw(spriteBatch, texture, new Vector2(i * 1280, j * 720), visible);
                        }
                    }
                    break;
            }
        }
    }
}
