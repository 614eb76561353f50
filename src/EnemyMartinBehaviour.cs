namespace lolKitty
{
    /// <summary>
    /// Lists three behaviour modes: none, rush and patrol.
    /// </summary>
    enum EnemyMartinBehaviour { none, rush, patrol }
}
