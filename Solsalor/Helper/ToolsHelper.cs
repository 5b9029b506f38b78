/*
 * Gathers debug data by exporting the current user's Office registry settings to a .reg file. It
 * then opens the folder that holds that file.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Solsalor.Helper
{
    public class ToolsHelper
    {
        /// <summary>
        /// Writes the Office settings of the current user to DUMP.reg in the solsalor folder under
        /// roaming AppData, then opens that folder in Explorer.
        /// </summary>
        public static void DebugFolder()
        {

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string solsalorAppDataPath = Path.Combine(appDataPath, @"solsalor");

            exportRegistry(@"HKEY_CURRENT_USER\Software\Microsoft\Office", Path.Combine(solsalorAppDataPath, "DUMP.reg"));
            Process.Start(solsalorAppDataPath);
        }

        /// <summary>
        /// Runs reg.exe export with the key and path each wrapped in quotes, and /y overwrites an
        /// existing file. Any exception is swallowed, so a failed export gives no sign.
        /// </summary>
        private static void exportRegistry(string strKey, string filepath)
        {
            try
            {
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = @"reg.exe";
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.Arguments = "export " + '\"' + strKey + '\"' + " " + '\"' + filepath + '\"' + " /y";
                    proc.Start();

                    // Both redirected streams are read to the end before WaitForExit, so the call
                    // returns only after reg.exe has closed its output.
                    proc.StandardOutput.ReadToEnd();
                    proc.StandardError.ReadToEnd();

                    proc.WaitForExit();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
