namespace lolKitty
{
    /// <summary>
    /// Lists states none, idle, walk, run, death and melt.
    /// </summary>
    enum InternState{none,Idle,Walk,Run,Death,Melt }
}
