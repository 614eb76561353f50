namespace lolKitty
{
    /// <summary>
    /// Facing direction, left or right, passed to flip on actors and sprites.
    /// </summary>
    public enum Direction { Left, Right };
}
