using System;

namespace DalneBex.Utilities
{
    /// <summary>
    /// A view that ignores user-action events (text changes and the like) while it is locked,
    /// so that values it writes itself are not taken for user input.
    /// </summary>
    public interface ILockUserActions
    {
        bool IsLockedUserActions { get; set; }
    }

    /// <summary>
    /// Locks the owner's user actions for the span of a using block and then puts back the state
    /// it found, so transactions can nest.
    /// </summary>
    public class LockUserActionsTransaction : IDisposable
    {
        private readonly ILockUserActions owner;
        private readonly bool wasLocked;

        public LockUserActionsTransaction(ILockUserActions owner)
        {
            this.owner = owner;
            wasLocked = owner.IsLockedUserActions;
            owner.IsLockedUserActions = true;
        }

        public void Dispose()
        {
            owner.IsLockedUserActions = wasLocked;
        }
    }
}
