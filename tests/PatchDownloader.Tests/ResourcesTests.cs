/*
 * Checks that the four PatchDownloader error strings resolve from the program's Resources to
 * non-empty text, so a missing resource entry fails here.
 */
using QuadaRo.Updates.UI.PatchDownloader.Properties;
using Xunit;

namespace PatchDownloader.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void AppErrorStringsResolveFromTheProgram()
        {
            Assert.False(string.IsNullOrEmpty(Resources.PatchDownloader_CriticalErrorMsg));
            Assert.False(string.IsNullOrEmpty(Resources.PatchDownloader_IniMissing));
            Assert.False(string.IsNullOrEmpty(Resources.PatchDownloader_InValidProductCode));
            Assert.False(string.IsNullOrEmpty(Resources.PatchDownloader_Title_Error));
        }
    }
}
