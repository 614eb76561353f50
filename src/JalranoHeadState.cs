namespace lolKitty
{
    /// <summary>
    /// States of the Jalrano boss head.
    /// </summary>
    enum JalranoHeadState { none, idle, initAttack, attacking, initIdle, Death };
}
