namespace lolKitty
{
    /// <summary>
    /// States of the title screen.
    /// </summary>
    enum TitleScreenState { title, start, newGame }
}
