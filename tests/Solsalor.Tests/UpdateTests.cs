using System;
using System.IO;
using System.Xml.Linq;
using Solsalor.Common;
using Xunit;

namespace Solsalor.Tests
{
    public class UpdateTests
    {
        [Theory]
        [InlineData("9.0.0.0", true)]
        [InlineData("0.9.0.0", false)]
        public void IsUpdateRequired_ComparesTheInstalledWithTheServersVersion(string serverVersion, bool expected)
        {
            // The shared data is copied to a temp file so that SyncTests' file stays unchanged;
            // the server reloads the copy on each request.
            var data = XDocument.Load(SyncTests.ServerData);
            data.Root.SetAttributeValue("version", serverVersion);
            var dataFile = Path.GetTempFileName();
            data.Save(dataFile);
            // This binds the same prefix as SyncTests, one reason test parallelization is off for
            // the assembly.
            using (var server = new SignatureServer.SignatureServer(SyncTests.Prefix, dataFile))
            {
                server.Start();
                Assert.Equal(expected, ApplicationVersionServer.Instance.IsUpdateRequired());
            }
            File.Delete(dataFile);
        }

        [Fact]
        public void ReplaceFiles_CopiesTheFolderTreeUnderItsOwnName()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var source = Directory.CreateDirectory(Path.Combine(root, "download", "bin"));
            Directory.CreateDirectory(Path.Combine(source.FullName, "de"));
            File.WriteAllText(Path.Combine(source.FullName, "Solsalor.exe"), "new");
            File.WriteAllText(Path.Combine(source.FullName, "de", "Solsalor.resources.dll"), "new de");
            var install = Path.Combine(root, "install");
            Directory.CreateDirectory(Path.Combine(install, "bin"));
            File.WriteAllText(Path.Combine(install, "bin", "Solsalor.exe"), "old");

            // The source folder is named bin, and the asserts expect install/bin to have the old
            // exe overwritten and the de subfolder created.
            ApplicationVersionServer.Instance.ReplaceFiles(source, install);

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "bin", "Solsalor.exe")));
            Assert.Equal("new de", File.ReadAllText(Path.Combine(install, "bin", "de", "Solsalor.resources.dll")));
            Directory.Delete(root, true);
        }
    }
}
