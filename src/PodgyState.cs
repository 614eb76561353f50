namespace lolKitty
{
    /// <summary>
    /// Two states: idle and bagged.
    /// </summary>
    enum PodgyState{idle,bagged}
}
