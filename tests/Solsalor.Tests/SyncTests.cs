using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading.Tasks;
using Solsalor.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solsalor.Tests
{
    /// <summary>
    /// The sync through the signature server's and Outlook's stand-ins, each test with AppData in
    /// a folder of its own.
    /// </summary>
    public class SyncTests : IDisposable
    {
        public static readonly string Prefix = new Uri(ConfigurationManager.AppSettings["apiUrl"]).GetLeftPart(UriPartial.Authority) + "/";
        public static readonly string ServerData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignatureServer.xml");

        private readonly string _appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _outlookAccounts;
        private readonly SignatureServer.SignatureServer _server = new SignatureServer.SignatureServer(Prefix, ServerData);
        private readonly List<object> _syncEnds = new List<object>();
        private int _restarts;

        public SyncTests()
        {
            Directory.CreateDirectory(_appData);
            // The LoginFile and SignatureFile helpers below expect the program's AppData to
            // resolve to this folder through XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            _outlookAccounts = Path.Combine(_appData, "outlook-accounts.txt");
            Environment.SetEnvironmentVariable("OUTLOOK_ACCOUNTS", _outlookAccounts);
            _server.Start();
            SolsalorBL.Instance.SyncEnds += OnSyncEnds;
            SolsalorBL.Instance.RestartOutlook += OnRestartOutlook;
        }

        public void Dispose()
        {
            SolsalorBL.Instance.SyncEnds -= OnSyncEnds;
            SolsalorBL.Instance.RestartOutlook -= OnRestartOutlook;
            _server.Dispose();
            Directory.Delete(_appData, true);
        }

        private void OnSyncEnds(object sender, EventArgs e)
        {
            _syncEnds.Add(sender);
        }

        private void OnRestartOutlook(object sender, EventArgs e)
        {
            _restarts++;
        }

        private string LoginFile
        {
            get { return Path.Combine(_appData, "solsalor", "Login.xml"); }
        }

        private string SignatureFile(string email)
        {
            return Path.Combine(_appData, "Microsoft", "Signatures", email + ".htm");
        }

        [Fact]
        public async Task Sync_WritesTheSignaturesAndLoginAndAsksToRestartOutlook()
        {
            // The server data knows only the first address, so only that one gets a signature
            // file.
            File.WriteAllLines(_outlookAccounts, new[] { "erika.mustermann@solsalor.example", "private@mail.example" });

            // force and login let this first sync run without Login.xml and ask for one restart.
            var result = await SolsalorBL.Instance.Sync(true, true);

            Assert.Equal(SolsalorStatusCodes.SUCCESS, result.Item1);
            Assert.Contains("<b>Erika Mustermann</b><br />Employee no. 1001", File.ReadAllText(SignatureFile("erika.mustermann@solsalor.example")));
            Assert.False(File.Exists(SignatureFile("private@mail.example")));
            Assert.Contains("<Name>Erika Mustermann</Name>", File.ReadAllText(LoginFile));
            // Exactly one SyncEnds fires, and its sender is the status itself.
            Assert.Equal(new object[] { SolsalorStatusCodes.SUCCESS }, _syncEnds);
            Assert.Equal(1, _restarts);
        }

        [Fact]
        public async Task Sync_AnswersEachFailureWithItsStatusAndRestartsOutlookOnlyForChanges()
        {
            File.WriteAllLines(_outlookAccounts, new[] { "jonas.weber@solsalor.example" });
            // The default arguments need Login.xml, which does not exist yet, so the sync stops
            // before reading Outlook and creates no Signatures folder.
            Assert.Equal(SolsalorStatusCodes.SUCCESS_NOT_LOGGEDIN, (await SolsalorBL.Instance.Sync()).Item1);
            Assert.False(Directory.Exists(Path.GetDirectoryName(SignatureFile(""))));

            File.Delete(_outlookAccounts);
            var noAccount = await SolsalorBL.Instance.Sync(true, true);
            Assert.Equal(SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT_FOR_SOLSALOR, noAccount.Item1);
            Assert.Equal("We could not find any email addresses in Outlook", noAccount.Item2);

            File.WriteAllLines(_outlookAccounts, new[] { "someone@mail.example" });
            // An unknown address gets a Login without accounts, which must leave Login.xml
            // unwritten.
            Assert.Equal(SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT, (await SolsalorBL.Instance.Sync(true, true)).Item1);
            Assert.False(File.Exists(LoginFile));

            File.WriteAllLines(_outlookAccounts, new[] { "jonas.weber@solsalor.example" });

            // This sync is not forced, but the new signature file counts as a change, so it causes
            // the first restart.
            Assert.Equal(SolsalorStatusCodes.SUCCESS, (await SolsalorBL.Instance.Sync(false, true)).Item1);
            Assert.Equal(1, _restarts);
            // The user is now logged in through Login.xml and the files match, so there is no
            // second restart.
            Assert.Equal(SolsalorStatusCodes.SUCCESS, (await SolsalorBL.Instance.Sync()).Item1);
            Assert.Equal(1, _restarts);

            // With the listener closed no answer arrives, so the status is FAILURE_CONNECTION
            // rather than the 404 one, and SyncEnds reports it as well.
            _server.Dispose();
            var stopped = await SolsalorBL.Instance.Sync();
            Assert.Equal(SolsalorStatusCodes.FAILURE_CONNECTION, stopped.Item1);
            Assert.NotEmpty(stopped.Item2);
            Assert.Equal(SolsalorStatusCodes.FAILURE_CONNECTION, _syncEnds[_syncEnds.Count - 1]);
        }
    }
}
