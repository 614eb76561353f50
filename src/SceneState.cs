namespace lolKitty
{
    /// <summary>
    /// Scene outcome: playing, complete or game over; the finish trigger sets Complete.
    /// </summary>
    public enum SceneState { Playing, Complete, GameOver }
}
