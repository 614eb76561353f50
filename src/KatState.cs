namespace lolKitty
{
    /// <summary>
    /// Two states: idle and glitched.
    /// </summary>
    enum KatState { idle, glitched };
}
