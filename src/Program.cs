/*
 * Reads commands one line at a time, calls the static method the first word names on one of the
 * Pmb classes, and prints one result line per command. Run owns the loop, the output format and
 * the error handling. Call turns the remaining words into that method's parameter types, sets up
 * fresh out-targets for each command, and returns the result joined with any values written back,
 * or null when no case matches. Ascii and Text convert between .NET strings and the
 * zero-terminated buffers the calls take.
 */
using System;
using System.IO;
using System.Text;

namespace DxClientNET
{
    /// <summary>
    /// Console client: one command a line, the name of a declared call followed by its arguments
    /// in the call's order; prints the call's name, its return value and its out-values.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Length of the char buffer passed to calls that write text back; Text reads it only up to
        /// the first zero char.
        /// </summary>
        private const Int32 TextSize = 256;

        private static void Main()
        {
            Run(Console.In, Console.Out);
        }

        /// <summary>
        /// Runs commands until the input ends or DxExit, the shutdown call, is given.
        /// </summary>
        internal static void Run(TextReader input, TextWriter output)
        {
            string line;
            // ReadLine returns null at end of input, which ends the loop without any DxExit.
            while ((line = input.ReadLine()) != null)
            {
                // RemoveEmptyEntries makes runs of spaces act as one separator, so "DxOpenImage  5
                // 10" gives three words and a blank or all-space line gives none.
                string[] args = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (args.Length == 0)
                {
                    continue;
                }
                // Only parse and index errors are caught, so a line like "DxOpenImage 1", which
                // reads a missing args[2], prints "bad arguments" and the loop goes on; any other
                // exception leaves Run.
                try
                {
                    // The raw line is passed as well because DxSetImageDiagnose needs its text
                    // with the inner spacing kept.
                    object result = Call(args, line);
                    output.WriteLine(result == null ? "unknown command: " + args[0] : args[0] + ": " + result);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
                {
                    output.WriteLine("bad arguments: " + line);
                }
                // The check runs after the result is printed, so DxExit still gets its output
                // line; it also ends the loop when its arguments failed to parse.
                if (args[0] == "DxExit")
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Byte-array arguments go to the native side as ASCII with a terminating zero byte.
        /// </summary>
        private static byte[] Ascii(string text)
        {
            // The zero byte is appended before encoding; Encoding.ASCII writes '?' for any char
            // outside ASCII.
            return Encoding.ASCII.GetBytes(text + "\0");
        }

        private static string Text(char[] buffer)
        {
            // A buffer holding "abc" followed by zeros gives "abc"; with no zero char, all 256
            // chars are returned.
            return new string(buffer).Split('\0')[0];
        }

        /// <summary>
        /// Makes the call that the command names; returns its result and out-values, or null.
        /// </summary>
        private static object Call(string[] args, string line)
        {
            // Created for every command, so the counts printed come only from the current call;
            // nImageCount starts at zero.
            ImageCount count = new ImageCount();
            char[] buffer = new char[TextSize];
            int lParams = 0;
            Int16 toothMask = 0;
            // A value outside -32768..32767 throws OverflowException, which Run reports as bad
            // arguments.
            Int16 Short(Int32 index) => Int16.Parse(args[index]);
            switch (args[0])
            {
                case "DxStart": return PmbStart.DxStart();
                case "DxStart2": return PmbStart.DxStart2();
                case "DxExit": return PmbApp.DxExit();
                case "DxGetDBStatus": return PmbApp.DxGetDBStatus();
                case "DxSelectRmxModule": return PmbApp.DxSelectRmxModule(Int32.Parse(args[1]));
                case "DxSetWindowPlacement": return PmbApp.DxSetWindowPlacement(UInt32.Parse(args[1]));
                case "DxInsertPatientW_Ex":
                    // The first and fourth words go as ASCII bytes and the others as strings; only
                    // six words are read and any extra words are ignored.
                    return PmbPatient.DxInsertPatientW_Ex(Ascii(args[1]), args[2], args[3], Ascii(args[4]), args[5], args[6]);
                case "DxUpdatePatientW_Ex":
                    return PmbPatient.DxUpdatePatientW_Ex(Ascii(args[1]), args[2], args[3], Ascii(args[4]), args[5], args[6]);
                // C# evaluates the concatenation left to right, so the call fills count before
                // nImageCount is read.
                case "DxSelectPatient": return PmbPatient.DxSelectPatient(Ascii(args[1]), ref count) + " image count " + count.nImageCount;
                case "DxSelectPatient_Ext": return PmbPatient.DxSelectPatient_Ext(args[1], ref count) + " image count " + count.nImageCount;
                case "DxDeselectPatient": return PmbPatient.DxDeselectPatient();
                case "DxCaptureImage": return PmbCaptureImage.DxCaptureImage(UInt32.Parse(args[1]));
                case "DxCaptureImageIntra": return PmbCaptureImage.DxCaptureImageIntra(Short(1), Short(2));
                case "DxCaptureImageProScan": return PmbCaptureImage.DxCaptureImageProScan(Short(1), Short(2));
                case "DxCaptureImageTWAIN": return PmbCaptureImage.DxCaptureImageTWAIN(Short(1), Short(2));
                case "DxInquireImage":
                    return PmbImage.DxInquireImage(Short(1), ref lParams, ref toothMask) + " lParams " + lParams + " tooth mask " + toothMask;
                case "DxOpenImage": return PmbImage.DxOpenImage(Short(1), Int32.Parse(args[2]));
                case "DxSetImageDiagnose":
                    // Splitting into at most three parts keeps the rest of the line as one piece,
                    // so "DxSetImageDiagnose 11 caries  on 36" passes "caries  on 36" with its
                    // double space; with no text, index 2 throws.
                    return PmbDiagnose.DxSetImageDiagnose(Int32.Parse(args[1]), line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[2]);
                case "DxGetImageDiagnose": return PmbDiagnose.DxGetImageDiagnose(Int32.Parse(args[1]), buffer) + " text " + Text(buffer);
                case "DxGetClinicStatusString": return PmbGetClinic.DxGetClinicStatusString(buffer) + " text " + Text(buffer);
                case "DxGetImage":
                    return PmbGetImage.DxGetImage(Short(1), Short(2), Short(3), Short(4), Ascii(args[5]));
                case "DxGetImageByID":
                    return PmbGetImage.DxGetImageByID(Int32.Parse(args[1]), Short(2), Short(3), Short(4), Ascii(args[5]));
                case "DxGetOverviewImage": return PmbGetImage.DxGetOverviewImage(Short(1), Short(2), Ascii(args[3]));
                case "DxGetOverviewImageByID": return PmbGetImage.DxGetOverviewImageByID(Int32.Parse(args[1]), Short(2), Ascii(args[3]));
                // Null is how Run tells an unknown command from a call that returned a value.
                default: return null;
            }
        }
    }
}
