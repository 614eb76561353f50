namespace lolKitty
{
    /// <summary>
    /// Lists states none, idle, walk, run, death and rez.
    /// </summary>
    enum MartinState{none,Idle,Walk,Run,Death, Rez}
}
