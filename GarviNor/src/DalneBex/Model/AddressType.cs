using System;
using System.Runtime.InteropServices;

namespace DalneBex.Model
{
    /// <summary>
    /// The values are powers of two, but Equals matches each value on its own; a combined value
    /// falls to its default case and returns false.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public enum AddressType
    {
        /// <summary>
        /// Means the API call returned AddressStructured.
        /// </summary>
        Structured = 1,
        /// <summary>
        /// Means the API call returned AddressUnstructured.
        /// </summary>
        Unstructured = 2,
        /// <summary>
        /// Means the API call returned AddressUnstructuredOutlookContact.
        /// </summary>
        UnstructuredOutlookContact = 4
    }
}
