/*
 * Works with Outlook through late-bound COM and through its process. GetEmailadresses gets the
 * application object by its ProgId, logs on to MAPI and reads each account's SMTP address.
 * QuitOutlook ends the program and StartOutlook launches it again.
 */
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Solsalor.Common
{
    public static class OfficeOutlookApi
    {
        /// <summary>
        /// Reads the SMTP address of every Outlook account. On an error bDataError is set and the
        /// addresses read so far are returned.
        /// </summary>
        public static List<string> GetEmailadresses(ref bool bDataError)
        {
            var emailadresses = new List<string>();
            try
            {
                dynamic application = Interaction.CreateObject("Outlook.Application");
                _NameSpace nameSpace = application.GetNamespace("MAPI");
                nameSpace.Logon();
                foreach (dynamic account in nameSpace.Accounts)
                {
                    emailadresses.Add((string)account.SmtpAddress);
                }
            }
            catch (Exception ex)
            {
                // The flag is only ever set to true here, so the caller has to start it at false.
                // Any exception in the COM calls ends up here, keeping the addresses read so far.
                bDataError = true;
                TextLogger.Logger.WriteFatal(ex, "GetEmailadresses");
            }
            return emailadresses;
        }

        public static void QuitOutlook()
        {
            foreach (var process in Process.GetProcessesByName("OUTLOOK"))
            {
                // Kill ends each OUTLOOK process at once, without asking it to close.
                process.Kill();
            }
        }

        public static void StartOutlook()
        {
            Process.Start("OUTLOOK.EXE");
        }
    }
}
