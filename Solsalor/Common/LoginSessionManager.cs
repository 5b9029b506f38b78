using System;
using System.IO;

namespace Solsalor.Common
{
    public static class LoginSessionManager
    {
        private static string AppData
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>
        /// The last answer of the signature server; while it exists the user is logged in.
        /// </summary>
        public static string LoginFile
        {
            get { return Path.Combine(AppData, "solsalor", "Login.xml"); }
        }

        public static string SignatureFolder
        {
            get { return Path.Combine(AppData, "Microsoft", "Signatures"); }
        }

        public static string SignatureFile(MailAccount account)
        {
            return Path.Combine(SignatureFolder, account.Email + ".htm");
        }

        /// <summary>
        /// True when Outlook's signature file for the account holds its signature.
        /// </summary>
        public static bool HasSignature(MailAccount account)
        {
            var file = SignatureFile(account);
            return File.Exists(file) && File.ReadAllText(file) == account.Signature;
        }

        public static bool IsLoggedIn()
        {
            return File.Exists(LoginFile);
        }

        /// <summary>
        /// The saved login with the time of the last sync and each account's status, or null when
        /// Login.xml doesn't read.
        /// </summary>
        public static Login GetLogin()
        {
            var login = XmlHelper.Restore<Login>(LoginFile);
            if (login == null)
            {
                return null;
            }

            login.LastSync = File.GetLastWriteTime(LoginFile);
            foreach (var account in login.MailAccounts)
            {
                if (string.IsNullOrEmpty(account.Signature))
                {
                    account.Status = Converter.ImageStatusEnum.Empty;
                }
                else
                {
                    account.Status = HasSignature(account) ? Converter.ImageStatusEnum.Checkmark : Converter.ImageStatusEnum.Warning;
                }
            }
            return login;
        }
    }
}
