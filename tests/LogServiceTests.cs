/*
 * Tests the log service against real files in a fresh directory. xUnit creates a new test class
 * instance for each test, so each test gets its own directory, and Dispose deletes it with its
 * contents afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The log service writing to a file in a temporary directory.
    /// </summary>
    public sealed class LogServiceTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix keeps the directories of runs made at the same time apart.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "DtmUiLogServiceTests" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_directory))
            {
                Directory.Delete(_directory, true);
            }
        }

        [Fact]
        public void InitializeRejectsAnEmptyNameAndANameWithADirectory()
        {
            var logService = new LogService();
            Assert.Throws<ArgumentException>(() => logService.Initialize(LogLevel.Trace, string.Empty, _directory));
            Assert.Throws<ArgumentException>(() => logService.Initialize(LogLevel.Trace, "sub/device", _directory));
            // The directory was not created, so both names are refused before any file work.
            Assert.False(Directory.Exists(_directory));
        }

        [Fact]
        public void LogMessageAppendsEntriesUpToTheConfiguredLevelToAClearedFile()
        {
            string logFile = Path.Combine(_directory, "device.log");
            var logService = new LogService();
            // Logging before Initialize neither throws nor writes a file.
            logService.LogMessage(LogLevel.Error, "Test", "before initialize");
            Assert.False(File.Exists(logFile));

            Directory.CreateDirectory(_directory);
            File.WriteAllText(logFile, "old content");
            logService.Initialize(LogLevel.Warning, "device", _directory);
            // Initialize empties a file that already holds content.
            Assert.Equal(string.Empty, File.ReadAllText(logFile));

            // At level Warning, the Error and Warning entries are written and Info is dropped.
            logService.LogMessage(LogLevel.Error, "Controller", "Device not found.");
            logService.LogMessage(LogLevel.Info, "Controller", "Scanning.");
            logService.LogMessage(LogLevel.Warning, "View", "Slow answer.");

            // Each entry is three CRLF lines (a bracketed timestamp, a level and source line, the
            // message), so two entries plus the empty piece after the final CRLF give 7; only the
            // first timestamp is matched against the pattern.
            string[] lines = File.ReadAllText(logFile).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(7, lines.Length);
            Assert.Matches(@"^\[\d+-\d+-\d+ \d+:\d+:\d+\.\d+\]$", lines[0]);
            Assert.Equal(new[] { "Level: Error, Source: Controller", "Device not found." }, lines[1..3]);
            Assert.Equal(new[] { "Level: Warning, Source: View", "Slow answer.", "" }, lines[4..]);
        }
    }
}
