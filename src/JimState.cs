namespace lolKitty
{
    /// <summary>
    /// EnemyJim's states; none is the default until patrol or attack sets one.
    /// </summary>
    enum JimState{none,idle,death,attacking}
}
