namespace lolKitty
{
    /// <summary>
    /// Lists four behaviour modes: none, sentinal, rush and trackKitty.
    /// </summary>
    enum EnemySandraBehaviour { none, sentinal, rush, trackKitty }
}
