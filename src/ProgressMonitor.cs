/*
 * Tracks a level's progress counters and the player's respawn point. The counters start at zero
 * and are raised through foundCollectable and foundSecret or set directly. The respawn point
 * starts at (100,100) with index -1.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class ProgressMonitor
    {
        public int mTotalCollectablesFound { get; set; }
        public bool mSecretFound { get; set; }
        public int mKillCount { get; set; }
        public int mBulletCount { get; set; }

        RespawnPoint respawnPoint;

        public ProgressMonitor(int totalCollectables)
        {
            respawnPoint = new RespawnPoint(new Vector2(100, 100), -1);//default start point 100,100
            mTotalCollectablesFound = 0;
            mSecretFound = false;
            mKillCount = 0;
            mBulletCount = 0;
        }

        public void setPlayerStartPoint(Vector2 point)
        {
            respawnPoint.mLocation = point;
        }

        public void updateRespawnPoint(Vector2 location, int index)
        {
            // Only a higher checkpoint index moves the respawn point, so returning to an earlier
            // one keeps the later spot: touching 2 and then 1 leaves index 2. setPlayerStartPoint
            // changes the location without touching the index.
            if (index > respawnPoint.mIndex)
            {
                respawnPoint.mLocation = location;
                respawnPoint.mIndex = index;
            }
        }

        public Vector2 getRespawnPoint()
        {
            return respawnPoint.mLocation;
        }

        public void foundCollectable()
        {
            mTotalCollectablesFound++;
        }

        public void foundSecret()
        {
            mSecretFound = true;
        }
    }
}
