/*
 * Two start entry points in PmBridge.dll: DxStart returns a 64-bit unsigned value, and DxStart2
 * returns a 16-bit one.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbStart
    {
        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern ulong DxStart();

        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxStart2();
    }
}
