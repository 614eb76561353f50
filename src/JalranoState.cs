namespace lolKitty
{
    /// <summary>
    /// States of the Jalrano boss body.
    /// </summary>
    enum JalranoState { idle, attack, charge, dead}
}
