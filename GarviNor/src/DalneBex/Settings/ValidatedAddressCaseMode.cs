/*
 * Case modes for validated address text; None is set explicitly to 3.
 */
using System;

namespace DalneBex.Settings
{
    [Serializable]
    public enum ValidatedAddressCaseMode
    {
        UpperCase = 0,
        LowerCase,
        Capitalze,
        None = 3
    }
}
