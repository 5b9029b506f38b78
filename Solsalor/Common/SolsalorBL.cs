/*
 * Synchronises signatures. Sync moves the work onto the thread pool and lets only one run at a
 * time. SyncSignatures reads the Outlook addresses, asks the server at the apiUrl setting for the
 * matching Login, writes each signature file that differs, and saves the raw answer as Login.xml,
 * which is what marks the user as logged in. Failures come back as a status code and a message,
 * and SyncEnds reports each outcome, including a refused overlapping call.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Solsalor.Common
{
    /// <summary>
    /// Brings the signatures of the user's Outlook addresses from the signature server into
    /// Outlook.
    /// </summary>
    public class SolsalorBL
    {
        private static readonly Lazy<SolsalorBL> lazy =
            new Lazy<SolsalorBL>(() => new SolsalorBL());

        public static SolsalorBL Instance { get { return lazy.Value; } }

        private int _isSynching;

        /// <summary>
        /// Raised after every sync, with the SolsalorStatusCodes as sender.
        /// </summary>
        public event EventHandler SyncEnds;

        /// <summary>
        /// Raised when a signature file was new or changed, or the sync was forced.
        /// </summary>
        public event EventHandler RestartOutlook;

        /// <summary>
        /// Runs on the thread pool. Without login, only a user who is already logged in is
        /// synchronised.
        /// </summary>
        public Task<Tuple<SolsalorStatusCodes, string>> Sync(bool force = false, bool login = false)
        {
            return Task.Run(() =>
            {
                Tuple<SolsalorStatusCodes, string> result;
                // Exchange stores 1 and returns the previous value. A 1 means another sync holds
                // the flag, so this call answers IsSynching at once instead of waiting, for
                // example when a timer sync meets a button click.
                if (Interlocked.Exchange(ref _isSynching, 1) == 1)
                {
                    result = Tuple.Create(SolsalorStatusCodes.IsSynching, "A synchronisation is already running");
                }
                else
                {
                    try
                    {
                        result = SyncSignatures(force, login);
                    }
                    finally
                    {
                        // The flag is cleared in finally, so no exception can leave it at 1 and
                        // refuse every later sync.
                        _isSynching = 0;
                    }
                }
                // The sender is the boxed status code, not this object. The event fires on the
                // pool thread, so handlers that touch windows must go through their dispatcher.
                SyncEnds?.Invoke(result.Item1, EventArgs.Empty);
                return result;
            });
        }

        private Tuple<SolsalorStatusCodes, string> SyncSignatures(bool force, bool login)
        {
            try
            {
                // With login set, the first sync can run before Login.xml exists. Without it, a
                // logged-out user gets a success status and nothing is touched.
                if (!login && !LoginSessionManager.IsLoggedIn())
                {
                    return Tuple.Create(SolsalorStatusCodes.SUCCESS_NOT_LOGGEDIN, "Not logged in");
                }

                bool bDataError = false;
                var emailadresses = OfficeOutlookApi.GetEmailadresses(ref bDataError);
                if (bDataError)
                {
                    return Tuple.Create(SolsalorStatusCodes.OutlookNotRunning, "Outlook could not be read");
                }
                if (emailadresses.Count == 0)
                {
                    return Tuple.Create(SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT_FOR_SOLSALOR, "We could not find any email addresses in Outlook");
                }

                string url = ConfigurationManager.AppSettings["apiUrl"] + "/login?emails=" + Uri.EscapeDataString(string.Join(",", emailadresses));
                string document;
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        document = client.DownloadString(url);
                    }
                }
                catch (WebException ex)
                {
                    var response = ex.Response as HttpWebResponse;
                    // ex.Response is null when no answer arrived, as with a refused connection, so
                    // only a real 404 reply gets FAILURE_CONNECTION_404.
                    var status = response != null && response.StatusCode == HttpStatusCode.NotFound ? SolsalorStatusCodes.FAILURE_CONNECTION_404 : SolsalorStatusCodes.FAILURE_CONNECTION;
                    TextLogger.Logger.WriteMessage("Sync: " + url + " " + ex.Message);
                    return Tuple.Create(status, ex.Message);
                }

                Login data;
                try
                {
                    // XmlSerializer wraps malformed XML in InvalidOperationException, which
                    // becomes ServerError.
                    data = (Login)new XmlSerializer(typeof(Login)).Deserialize(new StringReader(document));
                }
                catch (InvalidOperationException ex)
                {
                    TextLogger.Logger.WriteFatal(ex, "Sync: the server's answer doesn't read");
                    return Tuple.Create(SolsalorStatusCodes.ServerError, ex.Message);
                }
                // Returning here leaves Login.xml unwritten, so an unknown user stays logged out.
                if (data.MailAccounts.Count == 0)
                {
                    return Tuple.Create(SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT, "The server knows none of the email addresses");
                }

                // Seeded with force, so a forced sync asks for a restart even when no file
                // changed.
                bool changed = force;
                Directory.CreateDirectory(LoginSessionManager.SignatureFolder);
                foreach (var account in data.MailAccounts)
                {
                    // HasSignature compares the text exactly, so only missing or differing files
                    // are written and counted as a change.
                    if (!LoginSessionManager.HasSignature(account))
                    {
                        File.WriteAllText(LoginSessionManager.SignatureFile(account), account.Signature);
                        changed = true;
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(LoginSessionManager.LoginFile));
                // The write time of this file becomes LastSync in GetLogin.
                File.WriteAllText(LoginSessionManager.LoginFile, document);

                if (changed)
                {
                    RestartOutlook?.Invoke(this, EventArgs.Empty);
                }
                return Tuple.Create(SolsalorStatusCodes.SUCCESS, data.Name);
            }
            catch (Exception ex)
            {
                TextLogger.Logger.WriteFatal(ex, "Sync");
                return Tuple.Create(SolsalorStatusCodes.Unkown, ex.Message);
            }
        }
    }
}
