/*
 * States an update check can report, from checking through installed.
 */
namespace DalneBex.Dialog
{
    internal enum AboutUpdateStatuses
    {
        Checking = 0,
        Available = 1,
        Installed = 2,
        ReadyOrInProgress = 3
    }
}
