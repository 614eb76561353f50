namespace lolKitty
{
    /// <summary>
    /// States of the Troy boss.
    /// </summary>
    enum TroyState { none, idle, initAttack, attacking, initIdle, windUp, Death };
}
