namespace lolKitty
{
    /// <summary>
    /// Lists four behaviour modes: none, march, patrol and rush.
    /// </summary>
    enum EnemyInternBehaviour { none, march, patrol, rush }
}
