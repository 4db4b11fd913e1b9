/*
 * Builds a dash-joined error code; with the default fields and ErrorCode 5, ToString gives
 * "TS-00-PDH-5".
 */
namespace PatchDownloader.Utilities
{
    public class ErrorObject
    {
        public string Product = "TS";

        public string Path = "00";

        public string App = "PDH";

        public int ErrorCode;

        public override string ToString()
        {

            return string.Format("{0}-{1}-{2}-{3}", Product, Path, App, ErrorCode);

        }
    }
}
