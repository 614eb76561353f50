namespace lolKitty
{
    /// <summary>
    /// Lists four gun states: reloading, retract, detract and spin.
    /// </summary>
    enum GunState {Reloading,Retract,Detract,Spin};
}
