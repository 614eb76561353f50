namespace lolKitty
{
    /// <summary>
    /// Lists three states: idle, death and spawning.
    /// </summary>
    enum PatState{Idle,Death, Spawning};
}
