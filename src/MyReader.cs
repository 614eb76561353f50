/*
 * Reads level XML in one forward pass with XmlTextReader. The filename overload finds the Level
 * element and passes the reader on, which collects size attributes. At ScreenMap it builds three
 * TileMap grids (background, playing field, foreground) and fills them screen by screen in
 * row-major order, parsing three TileMap sections per Screen with the tile-level overload. The
 * filled grids go to level.Initialize at the end. getCollectablePositions is a separate pass that
 * turns screen and tile references into pixel positions.
 */
#region

using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Xna.Framework;

#endregion

namespace lolKitty {
  internal class MyReader {
    private Vector2 level_mapSize = new Vector2();
    private Vector2 level_tileSize = new Vector2();
    private Vector2 level_pxSize = new Vector2();
    private Vector2 tilemap_tileSize = new Vector2();
    private Vector2 tilemap_pxSize = new Vector2();
    private Vector2 tile_pxSize = new Vector2();
    /// <summary>
    /// This single instance fills every tile whose type is not 1, so all such slots share one
    /// object.
    /// </summary>
    private Tile tile_whiteSpace = new Tile();
    private TileMap[,] tileLayerBackground;
    private TileMap[,] tileLayerPlayingfield;
    private TileMap[,] tileLayerForeground;

    public void process(string filename, BackgroundArt bkgr) {
    }

    public void process(string filename, ScreenMap level) {
      XmlTextReader reader = new XmlTextReader(filename);
      // With no resolver, external resources referenced by the document are not fetched.
      reader.XmlResolver = null;

      while (reader.Read()) {
        switch (reader.NodeType) {
          case XmlNodeType.Element:
            if (reader.Name == "Level") {
              process(level, reader);
            }
            break;
        }
      }
      reader.Close();
    }

    /// <summary>
    /// The size elements must come before ScreenMap, since the grids are allocated from
    /// level_mapSize when ScreenMap is reached.
    /// </summary>
    public void process(ScreenMap level, XmlTextReader reader) {
      while (reader.Read()) {
        switch (reader.NodeType) {
          case XmlNodeType.Element:
            if (reader.Name == "level_mapSize") {
              level_mapSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              level_mapSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "level_tileSize") {
              level_tileSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              level_tileSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "level_pxSize") {
              level_pxSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              level_pxSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "tilemap_tileSize") {
              tilemap_tileSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              tilemap_tileSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "tilemap_pxSize") {
              tilemap_pxSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              tilemap_pxSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "tile_pxSize") {
              tile_pxSize.X = Convert.ToInt32(reader.GetAttribute("X"));
              tile_pxSize.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "ScreenMap") {
              tileLayerBackground = new TileMap[(int) level_mapSize.X, (int) level_mapSize.Y];
              tileLayerPlayingfield = new TileMap[(int) level_mapSize.X, (int) level_mapSize.Y];
              tileLayerForeground = new TileMap[(int) level_mapSize.X, (int) level_mapSize.Y];

              // initialize the back, play and fore ground tilemap layers
              for (int y = 0; y < level_mapSize.Y; y++) {
                for (int x = 0; x < level_mapSize.X; x++) {
                  // Each TileMap is placed at its grid index times tilemap_pxSize. For example,
                  // with 1280 × 720 screens, cell (2, 1) starts at (2560, 720).
                  tileLayerBackground[x, y] = new TileMap(tile_pxSize, tilemap_tileSize,
                    new Vector2(x*tilemap_pxSize.X, y*tilemap_pxSize.Y));
                  tileLayerPlayingfield[x, y] = new TileMap(tile_pxSize, tilemap_tileSize,
                    new Vector2(x*tilemap_pxSize.X, y*tilemap_pxSize.Y));
                  tileLayerForeground[x, y] = new TileMap(tile_pxSize, tilemap_tileSize,
                    new Vector2(x*tilemap_pxSize.X, y*tilemap_pxSize.Y));
                }
              }
              int x_cursor = 0;
              int y_cursor = 0;

              // iterate through each screen in the tile map
              while (reader.Read()) {
                switch (reader.NodeType) {
                  case XmlNodeType.Element:
                    if (reader.Name == "Screen") {
                      // Each call reads up to the next </TileMap>, so a Screen must contain three
                      // TileMap sections in the order background, playing field, foreground.
                      process(tileLayerBackground[x_cursor, y_cursor], tilemap_tileSize, reader);
                      process(tileLayerPlayingfield[x_cursor, y_cursor], tilemap_tileSize, reader);
                      process(tileLayerForeground[x_cursor, y_cursor], tilemap_tileSize, reader);
                    }
                    break;
                  case XmlNodeType.EndElement:
                    if (reader.Name == "Screen") {
                      // Closing a Screen moves one column right and wraps at the row width. With a
                      // 3 × 2 map, screens fill (0,0), (1,0), (2,0), (0,1), (1,1), (2,1).
                      if (++x_cursor >= level_mapSize.X) {
                        x_cursor = 0;
                        y_cursor++;
                      }
                    }
                    break;
                }
              }
            }
            break;
        }
      }

      level.Initialize(level_mapSize, tilemap_tileSize, tile_pxSize, tileLayerBackground, tileLayerPlayingfield,
        tileLayerForeground);
    }

    public void process(TileMap tilemap, Vector2 tileArraySize, XmlTextReader reader) {
      // Slots with no Tile element stay null.
      Tile[,] tileArray = new Tile[(int) tileArraySize.X, (int) tileArraySize.Y];
      bool endOfTileMap = false;

      // iterate through each tile in the tile map
      while (!endOfTileMap && reader.Read()) {
        switch (reader.NodeType) {
          case XmlNodeType.Element:
            if (reader.Name == "Tile") {
              int id = Convert.ToInt32(reader.GetAttribute("id"));
              int type = Convert.ToInt32(reader.GetAttribute("type"));
              Vector2 index = new Vector2();
              Vector2 tileSheetRef = new Vector2();

              // The fixed Read calls expect index and tileSheetRef to be the next nodes. If a name
              // check fails, that value stays (0, 0), and the tile is stored at whatever index
              // results.
              reader.Read(); // go the to <Object> element node
              reader.Read(); // go the to <index> element node

              if (reader.NodeType == XmlNodeType.Element && reader.Name == "index") {
                index.X = Convert.ToInt32(reader.GetAttribute("X"));
                index.Y = Convert.ToInt32(reader.GetAttribute("Y"));
              }

              reader.Read(); // go the to </index> element node
              reader.Read(); // go the to <tileSheetRef> element node

              if (reader.NodeType == XmlNodeType.Element && reader.Name == "tileSheetRef") {
                tileSheetRef.X = Convert.ToInt32(reader.GetAttribute("X"));
                tileSheetRef.Y = Convert.ToInt32(reader.GetAttribute("Y"));
              }

              // Only type 1 gets its own Tile; every other type points at the shared whitespace
              // tile.
              if (type == 1) {
                tileArray[(int) index.X, (int) index.Y] = new Tile(id, index, type, tileSheetRef);

              }
              else {
                tileArray[(int) index.X, (int) index.Y] = tile_whiteSpace;
              }
            }
            break;
          case XmlNodeType.EndElement:
            if (reader.Name == "TileMap") {
              endOfTileMap = true;
            }
            break;
        }
      }
      tilemap.Initialize(tile_pxSize, tilemap_tileSize, tileArray);
    }

    public List<Vector2> getCollectablePositions(string filename) {
      Vector2 screenIndex = new Vector2();
      Vector2 tileIndex = new Vector2();

      List<Vector2> tileCollection = new List<Vector2>();
      XmlTextReader reader = new XmlTextReader(filename);
      reader.XmlResolver = null;

      while (reader.Read()) {
        switch (reader.NodeType) {
          case XmlNodeType.Element:
            if (reader.Name == "screenRef") {
              screenIndex.X = Convert.ToInt32(reader.GetAttribute("X"));
              screenIndex.Y = Convert.ToInt32(reader.GetAttribute("Y"));
            }
            if (reader.Name == "tileRef") {
              tileIndex.X = Convert.ToInt32(reader.GetAttribute("X"));
              tileIndex.Y = Convert.ToInt32(reader.GetAttribute("Y"));
              // Tiles are 32 × 30 px and screens 1280 × 720 px. For example, tileRef (5, 2) under
              // screenRef (1, 0) gives (1440, 60). A screenRef applies to every later tileRef
              // until the next one.
              tileCollection.Add(new Vector2(tileIndex.X*32.0f + screenIndex.X*1280.0f, tileIndex.Y*30.0f + screenIndex.Y*720.0f));
            }
            break;
        }
      }
      reader.Close();
      return tileCollection;
    }

  }
}
