namespace lolKitty
{
    /// <summary>
    /// Names three camera modes: scroll, locked and one-way.
    /// </summary>
    enum CameraState { scroll, locked,oneWay };
}
