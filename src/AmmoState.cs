namespace lolKitty
{
    /// <summary>
    /// Names two ammunition states: OK and depleted.
    /// </summary>
    enum AmmoState {OK, Depleted};
}
