/*
 * Requests overview or full images from PmBridge.dll, either by list index as a 16-bit value or by
 * image ID as a 32-bit value, with a file format code and a byte-array file name.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbGetImage
    {
        /// <summary>
        /// byteFileName crosses as a pointer to its first byte, and no length argument accompanies
        /// it.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetOverviewImage(Int16 nIndex, Int16	nFileFormat, byte[] byteFileName);
    	
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetOverviewImageByID(Int32 nImageID, Int16 nFileFormat, byte[] byteFileName);

        /// <summary>
        /// nConvertTo8bit and nEnhance are declared as Int16, so each crosses as a 2-byte integer
        /// rather than as a 4-byte BOOL.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetImage(Int16 nIndex, Int16 nConvertTo8bit, Int16 nEnhance, Int16 nFileFormat, byte[] byteFileName);    	

        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxGetImageByID(Int32 nImageID, Int16 nConvertTo8bit, Int16 nEnhance, Int16 nFileFormat, byte[] byteFileName);    	
    }
}
