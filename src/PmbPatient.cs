/*
 * Selects, inserts, updates and deselects patients through PmBridge.dll, and a selection writes
 * the image count into an ImageCount passed by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace DxClientNET
{
    internal sealed class PmbPatient
    {
        /// <summary>
        /// Takes the ID as raw bytes, whereas DxSelectPatient_Ext takes a String that is marshaled
        /// according to CharSet.Auto.
        /// </summary>
        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxSelectPatient(byte[] bASCIIID, ref ImageCount pnImageCount);

        [DllImport("PmBridge.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxSelectPatient_Ext(String strID, ref ImageCount pnImageCount);

                    
        /// <summary>
        /// The ID and birth date travel as byte arrays, and the names, doctor and gender as
        /// Strings; the update call below takes the same arguments in the same order.
        /// </summary>
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxInsertPatientW_Ex(byte[] bytePatientIDAscii, String wszFamilyName, String wszFirstName, byte[] byteBirthDateAscii, String wszDoctor, String szGender);


        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxUpdatePatientW_Ex(byte[] bytePatientIDAscii, String wszFamilyName, String wszFirstName, byte[] byteBirthDateAscii, String wszDoctor, String szGender);
    	
        [DllImport("PmBridge.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Int16 DxDeselectPatient();
            }
}
