namespace lolKitty
{
    /// <summary>
    /// Whether a trigger is on or off.
    /// </summary>
    enum TriggerState { on, off }
}
