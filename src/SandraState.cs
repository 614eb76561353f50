namespace lolKitty
{
    /// <summary>
    /// Lists six states, from none to attacking, including shooting.
    /// </summary>
    enum SandraState {none, idle, walk, death,Shooting,attacking}
}
