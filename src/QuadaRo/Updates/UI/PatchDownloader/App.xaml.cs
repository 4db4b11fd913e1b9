/*
 * Starts the patch downloader: it takes a named mutex, reads the product code from Patching.ini in
 * the user data folder, and builds an InstallerEx for it. It then compares the product's base
 * version with the full version reported by the native library. When they differ it shuts down
 * quietly, unless one command-line argument was passed. Any failure shows an error box and ends
 * with exit code -1. The Exit handler copies ExitCode into the process exit code and releases the
 * mutex.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using IniFile;
using QuadaRo.Updates.UI.PatchDownloader.Properties;
using TsShareNet;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace QuadaRo.Updates.UI.PatchDownloader
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        Mutex namedMutex;
        private const string PatchingIni = "Patching.ini";
        public IniFile.IniFile Ini { get; set; }
        public string ProductCode { get; set; }
        public InstallerEx InstallerHelper { get; set; }
        public string CurrentVersion { get; private set; }
        public int ExitCode { get; set; }
        public string[] Arguments { get; set; }

        [DllImport("orshr20.dll", CharSet = CharSet.Unicode)]
        private static extern void TSGetFullProductVersion([Out] char[] lpszProductVersion, int dwSize);

        [DllImport("orshr20.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr TSGetRegistryRootKey(int bFullPath);

        private void app_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // Requests initial ownership. If another process holds it or creation throws,
                // startup continues without it and release is skipped.
                bool ownsMutex;
                namedMutex = new Mutex(true, "PatchInstaller_{4479D8FB-0C2A-409a-B154-C064EF0FA890}", out ownsMutex);
                if (!ownsMutex)
                {
                    // Mutex.ReleaseMutex throws for a thread that does not own the mutex, so an
                    // unowned handle is closed and dropped here rather than released on exit.
                    namedMutex.Close();
                    namedMutex = null;
                }
            }
            catch
            {
                namedMutex = null;
            }

            try
            {
                Arguments = Environment.GetCommandLineArgs();

                string patchingIni = Path.Combine(QuadaRoEnvironment.GetFolderPath(SpecialFolder.QuadaRoUserData), PatchingIni);

                if (File.Exists(patchingIni) == false)
                {
                    throw new Exception(string.Format("{0}{1}{2} {3}",
                        PatchDownloader.Properties.Resources.PatchDownloader_CriticalErrorMsg, Environment.NewLine, PatchDownloader.Properties.Resources.PatchDownloader_IniMissing, patchingIni));
                }

                Ini = new IniFile.IniFile(patchingIni);
                // Read from the Configuration section; a missing key and an empty value are both
                // rejected below.
                ProductCode = Ini["Configuration", "ProductCode"];
                if (string.IsNullOrEmpty(ProductCode))
                {
                    throw new Exception(string.Format("{0}{1}{2} {3}",
                        PatchDownloader.Properties.Resources.PatchDownloader_CriticalErrorMsg, Environment.NewLine, PatchDownloader.Properties.Resources.PatchDownloader_InValidProductCode, ProductCode));
                }

                InstallerHelper = new InstallerEx(ProductCode);
                if (InstallerHelper == null)
                {
                    throw new Exception("Installer Helper could not be created");
                }

                // Set when the product code is not installed; the helper's paths and versions are
                // then unset.
                if (InstallerHelper.IsCriticalError)
                {
                    throw new Exception(string.Format("{0}{1}{2} {3}",
                        PatchDownloader.Properties.Resources.PatchDownloader_CriticalErrorMsg, Environment.NewLine, PatchDownloader.Properties.Resources.PatchDownloader_InValidProductCode, ProductCode));
                }

                // With no base version the version check is skipped and the downloader carries on.
                if (!string.IsNullOrEmpty(InstallerHelper.BaseVersion))
                {
                    Version baseVersion = new Version(InstallerHelper.BaseVersion);
                    char[] lpszProductVersion = new char[29];
                    // The native call fills a fixed 29-character buffer. The string is taken from
                    // it before being parsed as a Version, and a value that does not parse ends in
                    // the catch.
                    TSGetFullProductVersion(lpszProductVersion, lpszProductVersion.Length);
                    CurrentVersion = Utility.StringFromCharBuffer(lpszProductVersion);

                    Version currentVersion = new Version(CurrentVersion);
                    if ((Arguments.Length != 2) && (baseVersion != currentVersion))
                    {
                        Current.Shutdown(0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show
                    (ex.Message, 
                     PatchDownloader.Properties.Resources.PatchDownloader_Title_Error, 
                     MessageBoxButtons.OK, 
                     MessageBoxIcon.Error);

                // Set before Shutdown because app_Exit overwrites the exit code with ExitCode.
                ExitCode = -1;
                Current.Shutdown(-1);
            }
        }

        private void app_Exit(object sender, ExitEventArgs e)
        {
            e.ApplicationExitCode = ExitCode;
            ReleaseMutex();
        }

        public void ReleaseMutex()
        {
            // Nulling the field after closing makes any further call do nothing.
            if (namedMutex != null)
            {
                namedMutex.ReleaseMutex();
                namedMutex.Close();
                namedMutex = null;
            }
        }
    }
}
