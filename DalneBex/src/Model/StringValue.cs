/*
 * Wraps a single serializable string; Value starts as null.
 */
namespace DalneBex.Model
{
    using System;
    using System.Runtime.InteropServices;
    
    [Serializable]
    [ComVisible(false)]
    public class StringValue
    {
        /// <summary>
        /// Value
        /// </summary>
        public String Value { get; set; }
    }
}
