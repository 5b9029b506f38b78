/*
 * Checks that Logger writes INFO lines to App.log in the base directory and, after Initialize with
 * another path, to that file instead. The finally block points the logger back at App.log, so
 * later tests log where they expect.
 */
using System;
using System.IO;
using TextLogger;
using Xunit;

namespace Solsalor.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WriteMessage_ReachesTheRequestedLogFile()
        {
            var message = "log entry " + Guid.NewGuid();
            var defaultFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.log");

            Logger.WriteMessage(message);

            Assert.Contains("INFO  " + message, Read(defaultFile));

            var otherFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Other.log");
            try
            {
                Logger.Initialize(otherFile);
                Logger.WriteMessage(message + " moved");
            }
            finally
            {
                Logger.Initialize(defaultFile);
            }

            Assert.Contains("INFO  " + message + " moved", Read(otherFile));
        }

        private static string Read(string file)
        {
            // FileShare.ReadWrite lets the test read the file while the appender still holds it
            // open for writing.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
