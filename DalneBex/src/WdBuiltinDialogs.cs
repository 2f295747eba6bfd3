/*
 * A partial collection class that can be enumerated as built-in dialogs and holds them by string
 * key.
 */
using System.Collections.Generic;

namespace DalneBex
{
    partial class WdBuiltinDialogs : IEnumerable<WdBuiltinDialog>
    {
        /// <summary>
        /// Dialogs keyed by string; the field is null until something assigns it.
        /// </summary>
        private Dictionary<string, WdBuiltinDialog> dialogs;
    }
}
