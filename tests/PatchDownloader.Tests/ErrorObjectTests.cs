/*
 * Pins the text an ErrorObject with code 12 gives, as MainWindow's error line uses it.
 */
using PatchDownloader.Utilities;
using Xunit;

namespace PatchDownloader.Tests
{
    public class ErrorObjectTests
    {
        [Fact]
        public void ToStringJoinsProductPathAppAndCode()
        {
            Assert.Equal("TS-00-PDH-12", new ErrorObject { ErrorCode = 12 }.ToString());
        }
    }
}
