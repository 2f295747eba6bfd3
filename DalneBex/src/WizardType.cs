/*
 * Kinds of wizard, numbered as powers of two, so combined values never overlap.
 */
using System.Runtime.InteropServices;

namespace DalneBex
{
	[ComVisible(false)]
    internal enum WizardType
    {
        Unknown = 0,
        Envelopes = 1,
        Labels = 2,
        Insert = 4,
        Validate = 8,
        RecipientList = 16
    }
}
