/*
 * Reserves 32 sequential bytes, of which only the first 8 hold a field.
 */
using System;
using System.Runtime.InteropServices;

namespace TimeTag
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct FileSpeedTest
    {
        private Int64 bok;
    }
}
