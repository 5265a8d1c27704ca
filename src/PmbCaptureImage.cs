/*
 * Declares PmBridge.dll capture calls: one takes an image ID, and three take the same pair of
 * 16-bit flags and differ only in their entry point.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbCaptureImage
    {
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxCaptureImage(uint nImageID);

        /// <summary>
        /// short and Int16 are the same type, so both arguments cross as 16-bit integers, exactly
        /// as in the two declarations below.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxCaptureImageIntra(short nUseStudy, Int16 nAllowWithoutStudy);

        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxCaptureImageProScan(short nUseStudy, Int16 nAllowWithoutStudy);

        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxCaptureImageTWAIN(short nUseStudy, Int16 nAllowWithoutStudy);
    }
}
