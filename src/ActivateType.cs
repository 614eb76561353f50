/*
 * Lists the ways an actor can be activated, including on-trigger and none.
 */
namespace lolKitty
{
    public enum ActivateType { OnScreen, OffScreenLeft, OffScreenRight, OnTrigger, none };

}
