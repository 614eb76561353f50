namespace lolKitty
{
    /// <summary>
    /// Two projectile states: ok and purge.
    /// </summary>
    enum ProjectileState { ok, purge }
}
