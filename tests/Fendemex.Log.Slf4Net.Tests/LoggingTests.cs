/*
 * Checks that a file sink receives only the entries at or above the provider's level, each written
 * with the logger's type name and level. It also checks that LogManager refuses a new provider
 * once it has handed out a logger.
 */
using System;
using System.IO;
using Fendemex.Log.Slf4Net;
using Fendemex.Log.Slf4Net.Xamarin;
using Fendemex.Log.Slf4Net.Xamarin.Sinks;
using Xunit;

namespace Fendemex.Log.Slf4Net.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void FileSinkGetsEntriesAtAndAboveTheProviderLevel()
        {
            // A unique temp file per run, so text from other runs can't match.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            var provider = new XamarinLogProvider(new FileLogSink(path)) { Level = LogLevel.Info };
            ILog log = provider.GetLogger(typeof(LoggingTests));

            log.Debug("debug line");
            log.InfoFormat("info {0}", 1);
            log.Error("error line", new InvalidOperationException("boom"));

            string text = File.ReadAllText(path);
            Assert.DoesNotContain("debug line", text);
            Assert.Contains("Fendemex.Log.Slf4Net.Tests.LoggingTests INFO: info 1", text);
            Assert.Contains("ERROR: error line", text);
            Assert.Contains("boom", text);
        }

        [Fact]
        public void ProviderCannotChangeOnceALoggerWasHandedOut()
        {
            ILog log = LogManager.GetLogger();

            // The logger handed out is the null logger, and once a logger has been handed out,
            // setting a provider throws.
            Assert.IsType<NullLog.NullLogger>(log);
            Assert.Throws<InvalidOperationException>(() => LogManager.SetLogProvider(new NullLog.NullLogProvider()));
        }
    }
}
