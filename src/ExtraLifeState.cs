namespace lolKitty
{
    /// <summary>
    /// Two states for an extra life: ok and collected.
    /// </summary>
    enum ExtraLifeState{ok,collected}
}
