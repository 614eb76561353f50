namespace lolKitty
{
    /// <summary>
    /// The left and right world x an enemy walks between before turning round.
    /// </summary>
    class Patrol
    {
        public int mPointLeft;
        public int mPointRight;

        public Patrol()
        {
        }

        public Patrol(int pointLeft, int pointRight)
        {
            mPointLeft = pointLeft;
            mPointRight = pointRight;
        }
    }
}
