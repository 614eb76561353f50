/*
 * A mutable pair of location and index; the index starts at -1, below any non-negative checkpoint
 * index, so ProgressMonitor accepts the first of those.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class RespawnPoint
    {
        public RespawnPoint(Vector2 location, int index)
        {
            mLocation = location;
            mIndex = -1;//start value
        }

        public Vector2 mLocation { get; set; }
        public int mIndex { get; set; }
    }
}
