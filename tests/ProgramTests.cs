/*
 * Drives Program.Run through in-memory readers and writers and compares the printed lines. Run
 * appends DxExit so every script ends the loop. RunWithImage prefixes a setup script built from
 * the test's id. Most checks use Assert.Contains, so the setup lines in the output need not be
 * matched.
 */
using System;
using System.IO;
using Xunit;

namespace DxClientNET.Tests
{
    /// <summary>
    /// Runs the command loop against the stand-in, which keeps its state: each test has its own IDs.
    /// </summary>
    public class ProgramTests
    {
        private static string Run(string commands)
        {
            // Fixing NewLine to "\n" lets the expected strings match on every platform.
            StringWriter output = new StringWriter { NewLine = "\n" };
            Program.Run(new StringReader(commands + "\nDxExit"), output);
            return output.ToString();
        }

        /// <summary>
        /// Runs the commands with the link open, the patient id selected and the image id captured.
        /// </summary>
        private static string RunWithImage(Int32 id, string commands)
        {
            // The id is used as the patient id, the selection key and the capture argument, so
            // each test's commands can refer to it.
            return Run($"DxStart\nDxInsertPatientW_Ex {id} A B 1 C M\nDxSelectPatient {id}\nDxCaptureImage {id}\n{commands}");
        }

        [Fact]
        public void OpensAndClosesTheLinkAndRefusesCallsWhileClosed()
        {
            // The DxGetDBStatus before DxStart prints 1. After the first DxExit the loop stops, so
            // the trailing DxStart and the appended DxExit are never read.
            Assert.Equal("DxGetDBStatus: 1\nDxStart: 0\nDxExit: 0\n", Run("DxGetDBStatus\nDxStart\nDxExit\nDxStart"));
            Assert.Equal("DxStart2: 0\nDxExit: 0\n", Run("DxStart2"));
        }

        /// <summary>
        /// Each case checks a substring of the whole output. Case 5 has no commands and checks the
        /// setup lines themselves. Case 8000 stops after "lParams 8002 ", so the tooth mask is not
        /// compared. Case 20 checks the unknown-command and bad-argument paths.
        /// </summary>
        [Theory]
        [InlineData(2, "DxGetDBStatus", "DxGetDBStatus: 0\n")]
        [InlineData(3, "DxSelectRmxModule 2", "DxSelectRmxModule: 0\n")]
        [InlineData(4, "DxSetWindowPlacement 4\nDxSetWindowPlacement 40", "DxSetWindowPlacement: 0\nDxSetWindowPlacement: 2\n")]
        [InlineData(5, "", "DxInsertPatientW_Ex: 0\nDxSelectPatient: 0 image count 0\n")]
        [InlineData(6, "DxUpdatePatientW_Ex 6 A B 1 C F\nDxUpdatePatientW_Ex 60 A B 1 C F", "DxUpdatePatientW_Ex: 0\nDxUpdatePatientW_Ex: 2\n")]
        [InlineData(7, "DxSelectPatient_Ext 7\nDxDeselectPatient\nDxCaptureImage 70", "DxSelectPatient_Ext: 0 image count 1\nDxDeselectPatient: 0\nDxCaptureImage: 5\n")]
        [InlineData(8000, "DxCaptureImageIntra 1 0\nDxCaptureImageProScan 1 1\nDxCaptureImageTWAIN 0 0\nDxInquireImage 2",
            "DxCaptureImageIntra: 6\nDxCaptureImageProScan: 0\nDxCaptureImageTWAIN: 0\nDxInquireImage: 0 lParams 8002 ")]
        [InlineData(9, "DxInquireImage 0\nDxInquireImage 1", "DxInquireImage: 0 lParams 9 tooth mask 0\nDxInquireImage: 2")]
        [InlineData(10, "DxOpenImage 0 0\nDxOpenImage 5 10\nDxOpenImage 1 0", "DxOpenImage: 0\nDxOpenImage: 0\nDxOpenImage: 2\n")]
        [InlineData(11, "DxSetImageDiagnose 11 caries  on 36\nDxGetImageDiagnose 11", "DxGetImageDiagnose: 0 text caries  on 36\n")]
        [InlineData(12, "DxGetClinicStatusString", " patients, ")]
        [InlineData(20, "DxSelectPatient nobody\nDxFoo\nDxOpenImage 1", "DxSelectPatient: 2 image count 0\nunknown command: DxFoo\nbad arguments: DxOpenImage 1\n")]
        public void RunsAJob(Int32 id, string commands, string expected)
        {
            Assert.Contains(expected, RunWithImage(id, commands));
        }

        [Fact]
        public void ExportsAnImageAndItsOverview()
        {
            // The trailing "/" puts the files a to d inside the new directory; "no/f" names a
            // subdirectory that is never created, and that call is expected to return 7.
            string file = Directory.CreateTempSubdirectory().FullName + "/";
            Assert.Contains("DxGetImage: 0\nDxGetImageByID: 0\nDxGetOverviewImage: 0\nDxGetOverviewImageByID: 0\nDxGetImageByID: 7\n",
                RunWithImage(13, $"DxGetImage 0 1 0 0 {file}a\nDxGetImageByID 13 1 0 0 {file}b\nDxGetOverviewImage 0 0 {file}c\n"
                    + $"DxGetOverviewImageByID 13 0 {file}d\nDxGetImageByID 13 1 0 0 {file}no/f"));
            // FileInfo.Length throws if a file is missing, so this also fails unless both exports
            // wrote their files.
            Assert.True(new FileInfo(file + "a").Length > new FileInfo(file + "d").Length);
        }
    }
}
