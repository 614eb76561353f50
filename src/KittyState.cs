namespace lolKitty
{
    /// <summary>
    /// Lists kitty states, from idle through movement to death and respawn pause.
    /// </summary>
    enum KittyState { none, Idle, Walk, Crouch, Jump, Fall, Death, RespawningPause};
}
