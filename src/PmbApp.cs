/*
 * Static PmBridge.dll entry points for application-level calls, each returning the native 16-bit
 * result unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbApp
    {
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxExit();

        /// <summary>
        /// Without ExactSpelling, the runtime may also look up a W-suffixed entry name, because
        /// Auto means Unicode on Windows.
        /// </summary>
        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetDBStatus();

        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxSelectRmxModule(Int32 nModule);
    	
        /// <summary>
        /// The image ID crosses as a 32-bit unsigned value.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxSetWindowPlacement(uint nImageID);
    }
}
