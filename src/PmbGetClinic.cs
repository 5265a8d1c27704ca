/*
 * Reads a status string from PmBridge.dll into a char array the caller allocates.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbGetClinic
    {
        /// <summary>
        /// The array's size is not passed to native code.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetClinicStatusString([Out] char[] statusArray);
    }
}
