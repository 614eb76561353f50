namespace lolKitty
{
    /// <summary>
    /// Lists four states: idle, initAttack, attacking and initIdle.
    /// </summary>
    enum MexicanGnomeState { idle, initAttack, attacking, initIdle }
}
