/*
 * Severity of a web service result, with 0 reserved for Unknown.
 */
using System;

namespace DalneBex.WebService
{
    [Serializable]
    public enum ResultSeverity
    {
        Unknown = 0,
        Success = 1,
        Error = 2,
        Warning = 3
    }
}
