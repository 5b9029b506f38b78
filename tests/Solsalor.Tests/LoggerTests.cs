using System;
using System.IO;
using TextLogger;
using Xunit;

namespace Solsalor.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WriteMessage_ReachesTheConfiguredLogFile()
        {
            var message = "log entry " + Guid.NewGuid();

            Logger.WriteMessage(message);

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Solsalor.log");
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("INFO  " + message, reader.ReadToEnd());
            }
        }
    }
}
