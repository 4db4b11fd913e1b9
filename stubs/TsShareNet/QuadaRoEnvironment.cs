// Stand-in for the product's TsShareNet assembly: only the members that PatchDownloader calls.
using System;
using System.IO;

namespace TsShareNet
{
    public enum SpecialFolder
    {
        QuadaRoUserData,
        QuadaRoAppSupportFolder
    }

    public static class QuadaRoEnvironment
    {
        /// <summary>
        /// The product's folder, "QuadaRo Technologies\QuadaRo", under the user's application data
        /// (user data) or the machine's common application data (app support). Not created here.
        /// </summary>
        public static string GetFolderPath(SpecialFolder folder)
        {
            Environment.SpecialFolder root = folder == SpecialFolder.QuadaRoUserData
                ? Environment.SpecialFolder.ApplicationData
                : Environment.SpecialFolder.CommonApplicationData;
            return Path.Combine(Environment.GetFolderPath(root), "QuadaRo Technologies", "QuadaRo");
        }
    }

    public static class Utility
    {
        /// <summary>
        /// The text of a buffer filled by native code, up to its first NUL.
        /// </summary>
        public static string StringFromCharBuffer(char[] buffer)
        {
            int end = Array.IndexOf(buffer, '\0');
            return new string(buffer, 0, end < 0 ? buffer.Length : end);
        }
    }
}
