/*
 * Queries an image by index, and opens one by index and image ID, through PmBridge.dll.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbImage
    {
        /// <summary>
        /// Both ref parameters pass the address of a single managed variable, which native code may
        /// overwrite.
        /// </summary>
        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxInquireImage(Int16 index, ref int lParams, ref Int16 arrToothMask);

        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxOpenImage(Int16 nIndex, Int32 nImageID);
    }
}
