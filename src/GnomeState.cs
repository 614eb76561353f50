namespace lolKitty
{
    // possible states for the gnome
    enum GnomeState { idle, shakeUp, shakeMain, shakeDown, vulnerable, dead}

    // sub states for the gnome
    enum GnomeSubState { wave, projectiles }
}
