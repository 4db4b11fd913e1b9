/*
 * Checks which levels FileOperations.Log writes to Bits.log under each LoggingLevel. With None,
 * Error is written but Info is not; with Info, Info is written but Debug is not; All admits Debug.
 */
using System.IO;
using QuadaRo.Update.Utils;
using QuadaRo.Updates;
using Xunit;

namespace PatchDownloader.Tests
{
    public class FileOperationsTests
    {
        [Theory]
        [InlineData(LogLevel.None, LogLevel.Error, true)]
        [InlineData(LogLevel.None, LogLevel.Info, false)]
        [InlineData(LogLevel.Info, LogLevel.Info, true)]
        [InlineData(LogLevel.Info, LogLevel.Debug, false)]
        [InlineData(LogLevel.All, LogLevel.Debug, true)]
        public void LogWritesBitsLogByLevel(LogLevel loggingLevel, LogLevel level, bool written)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // These are static settings shared by all callers, so each case sets both before
                // logging.
                FileOperations.LogsFolder = folder;
                FileOperations.LoggingLevel = loggingLevel;
                FileOperations.Log(level, "message");

                string log = Path.Combine(folder, "Bits.log");
                // When nothing is logged the file may not exist, so existence is tested before
                // reading.
                Assert.Equal(written, File.Exists(log) && File.ReadAllText(log).Contains(":==>message"));
            }
            finally
            {
                // Runs even when the assertion fails, removing the random temp folder and its log.
                Directory.Delete(folder, true);
            }
        }
    }
}
