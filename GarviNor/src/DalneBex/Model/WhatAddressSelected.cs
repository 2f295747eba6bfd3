/*
 * Which address was picked: none, the entered one, or the validated one.
 */
using System.Runtime.InteropServices;

namespace DalneBex.Model
{
    [ComVisible(false)]
    public enum WhatAddressSelected
    {
        None = 0,
        Entered,
        Validated
    }
}
