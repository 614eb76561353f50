/*
 * Plain data holder for one tile: id, grid index, tile-sheet coordinates and an active value that
 * stores the tile's type. The default constructor marks an empty tile with −1 values and active 0.
 * The three-argument form defaults the sheet reference to (0, 0). No constructor sets screenIndex
 * or collision.
 */
#region

using Microsoft.Xna.Framework;

#endregion

namespace lolKitty {
  public class Tile {
    public int id;
    public Vector2 index;
    public Vector2 screenIndex;
    public int active;
    public Vector2 tileSheetRef;
    public bool collision;

    public Tile() {
      tileSheetRef = new Vector2(-1, -1);
      id = -1;
      index = new Vector2(-1, -1);
      active = 0;
    }

    public Tile(int pId, Vector2 pIndex, int pType) {
      tileSheetRef = new Vector2(0, 0);
      id = pId;
      index = pIndex;
      active = pType;
    }

    public Tile(int pId, Vector2 pIndex, int pType, Vector2 pTileSheetRef) {
      tileSheetRef = pTileSheetRef;
      id = pId;
      index = pIndex;
      active = pType;
    }

    public void Initialize() {}
  }
}
