/*
 * Attaches a text string to an image number in PmBridge.dll and reads it back.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbDiagnose
    {
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxSetImageDiagnose(int nImageNumber, string pwszText);

        /// <summary>
        /// The caller allocates diagnoseArray, and its length is never passed, so it must be large
        /// enough for whatever native code writes.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetImageDiagnose(int nImageNumber, [Out] char[] diagnoseArray);
    }
}
