/*
 * Describes one installed Windows Installer product, given its product code: whether it is
 * installed, where its versioned install and patch folders are, its short name, and the version it
 * is currently based on. The constructor does all the work in a fixed order, so every getter holds
 * a snapshot taken at creation. Each helper opens a silent installer session and reads either the
 * product database or the cached base MSI. On any exception a helper logs to the installer log and
 * returns an empty or null value instead of throwing. Installed patches may then raise or replace
 * the base version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Deployment.WindowsInstaller.Package;
using TsShareNet;

namespace QuadaRo.Updates
{
    public class InstallerEx
    {
        private const string FieldProductName = "TS_PROP_SHORTPRODUCTNAME";
        private const string FieldBaseVersion = "TS_PROP_THIS_VERSION";
        private const string FieldPatchInstallFolder = "TS_DATA_VERSIONED_PATCHES";
        private const string FieldBaseFolder = "TS_DATA_VERSIONED_INSTALL";
        private const string CurrentFolder = ".\\";

        public string BaseVersion { get; private set; }
        public string ProductCode { get; private set; }
        public string BaseInstallerName { get; private set; }
        public string ProgramFolder { get; private set; }
        public string BaseInstallerPath { get; private set; }
        public string BaseInstallerFullName { get; private set; }
        public string ProductName { get; private set; }
        public string PatchInstallFolder { get; private set; }
        public string LogsFolder { get; private set; }
        public string PatchingIniPath { get; private set; }
        public bool IsCriticalError { get; set; }

        /// <summary>
        /// Installed patches keyed by their Sequence version, so iteration runs in sequence order;
        /// GetInstalledUpdates fills it once.
        /// </summary>
        private SortedDictionary<Version, MSPFileInfo> _installedUpdates;

        public InstallerEx(string sProductCode)
        {
            // Windows Installer knows product codes with braces, so a bare GUID is wrapped here
            // for every lookup below.
            ProductCode = sProductCode.StartsWith("{") ? sProductCode : "{" + sProductCode + "}";
            BaseInstallerName = "install.msi";

            if (IsProductInstalled(sProductCode) == false)
            {
                // Returning here leaves every path, name and version null, so callers must test
                // IsCriticalError before using anything else.
                IsCriticalError = true;
                return;
            }

            ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
            // LogsFolder must be set before any helper runs, because each helper reports its
            // failures through Log, which writes into this folder.
            LogsFolder = GetLogsFolder();
            PatchingIniPath = Path.Combine(QuadaRoEnvironment.GetFolderPath(SpecialFolder.QuadaRoUserData), Constants.PATCHING_INI);
            // Passed false so this folder is not created, unlike the patch folder below.
            // BaseInstallerFullName depends on this path and BaseVersion on that file, so these
            // lines must keep their order.
            BaseInstallerPath = GetPathFromBaseInstaller(FieldBaseFolder, false);
            PatchInstallFolder = GetPathFromBaseInstaller(FieldPatchInstallFolder);
            BaseInstallerFullName = Path.Combine(BaseInstallerPath, BaseInstallerName);
            ProductName = GetProductProperty(FieldProductName);
            BaseVersion = GetPropertyFromBaseMSI(FieldBaseVersion);

            // Runs last because installed patches may raise or replace the BaseVersion just read
            // from the base MSI.
            GetInstalledUpdates(ProductCode);
        }

        public bool IsProductInstalled(string productCode)
        {
            bool bInstalled = false;

            // Braces the code on its own, so the method also works when called directly. A null
            // user SID with UserContexts.All covers per-machine and per-user installs for every
            // user.
            IEnumerable<ProductInstallation> productInstallation = ProductInstallation.GetProducts(productCode.StartsWith("{")
                ? productCode
                : "{" + productCode + "}", null, UserContexts.All);

            if (productInstallation != null && productInstallation.Count() > 0)
            {
                bInstalled = true;
            }

            return bInstalled;
        }

        private string GetPathFromBaseInstaller(string pathName, bool bCreateFolder = true)
        {
            string sPath = "";

            try
            {
                Installer.SetInternalUI(InstallUIOptions.Silent);
                using (Session session = Installer.OpenProduct(ProductCode))
                {
                    // Resolves the product's Directory table into paths; pathName is a Directory
                    // table key. A key missing from the map ends in the catch, so the method
                    // returns the empty string.
                    InstallPathMap pathMap = InstallPathMap.BuildDirectoryPathMap(session.Database, false);
                    InstallPath installPath = pathMap[pathName];

                    // Path.Combine returns TargetPath alone when it is rooted; a relative target
                    // such as Product\5.3 becomes CommonApplicationData\Product\5.3.
                    string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), installPath.TargetPath);
                    if (bCreateFolder && Directory.Exists(basePath) == false)
                    {
                        Directory.CreateDirectory(basePath);
                    }
                    sPath = basePath;
                }
            }
            catch (Exception ex)
            {
                Log(string.Format("Error: {0}{1}Stack: {2}", ex.Message, Environment.NewLine, ex.StackTrace));
            }

            return sPath;
        }

        private string GetProductProperty(string property)
        {
            string sRet = null;

            try
            {
                Installer.SetInternalUI(InstallUIOptions.Silent);
                using (Session session = Installer.OpenProduct(ProductCode))
                {
                    string getPropSql = "SELECT * FROM `Property` WHERE `Property`=?";
                    using (View propertyView = session.Database.OpenView(getPropSql))
                    {
                        propertyView.Execute(new Record(property));
                        // Fetch yields no record when the property row is absent; the resulting
                        // exception is caught, and the method returns null.
                        sRet = propertyView.Fetch().GetString("Value");
                        propertyView.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log(string.Format("Error: {0}{1}Stack: {2}", ex.Message, Environment.NewLine, ex.StackTrace));
            }

            return sRet;
        }

        private string GetPropertyFromBaseMSI(string property)
        {
            string sRet = null;

            try
            {
                // BaseInstallerName is install.msi, so this check passes unless that name changes.
                // An empty BaseInstallerPath makes the file name relative to the current
                // directory.
                string extension = Path.GetExtension(BaseInstallerFullName);
                if (extension != null && !extension.EndsWith("msi", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Base Installer not found.");
                }

                Installer.SetInternalUI(InstallUIOptions.Silent);
                // Opens the package file itself with machine state ignored, so the value is the
                // one stored in the base MSI, independent of the installed product's state.
                using (Session session = Installer.OpenPackage(BaseInstallerFullName, true))
                {
                    string getPropSql = "SELECT * FROM `Property` WHERE `Property`=?";
                    using (View propertyView = session.Database.OpenView(getPropSql))
                    {
                        propertyView.Execute(new Record(property));
                        sRet = propertyView.Fetch().GetString("Value");
                        propertyView.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log(string.Format("Error: {0}{1}Stack: {2}", ex.Message, Environment.NewLine, ex.StackTrace));
            }

            return sRet;
        }

        private string GetLogsFolder()
        {
            // Falls back to .\, the process working directory, when the app support folder does
            // not exist; this method never creates it.
            string folder = CurrentFolder;
            string logsFolder = QuadaRoEnvironment.GetFolderPath(SpecialFolder.QuadaRoAppSupportFolder);
            if (Directory.Exists(logsFolder))
            {
                folder = logsFolder;
            }

            return folder;
        }

        private void GetInstalledUpdates(string productCode)
        {
            // Built only once per instance; a second call changes nothing.
            if (_installedUpdates == null)
            {
                _installedUpdates = new SortedDictionary<Version, MSPFileInfo>();
                // All patch states and all user contexts, so superseded and obsolete patches are
                // included.
                IEnumerable<PatchInstallation> installedPatches = PatchInstallation.GetPatches
                    (null /*updatecode*/, productCode /*productcode*/, null /*usersid*/, UserContexts.All, PatchStates.All);

                foreach (PatchInstallation patch in installedPatches)
                {
                    // LocalPackage is the cached .msp path; patches without one are skipped.
                    string mspName = patch.LocalPackage;
                    if (!string.IsNullOrEmpty(mspName))
                    {
                        try
                        {
                            // A malformed version string or a repeated Sequence throws into the
                            // catch, which logs the error and moves on to the next patch. With a
                            // repeated Sequence, BaseVersion has already been updated from that
                            // patch.
                            var msp = new MSPFileInfo(mspName);

                            // A rebased patch carries a new base, so its own version becomes the
                            // base. Otherwise the base only moves up: base 5.3.0 with a patch
                            // built on 5.3.2 gives 5.3.2, as does no base with that patch.
                            if (msp.IsRebased)
                            {
                                BaseVersion = msp.Version;
                            }
                            else if ((msp.FullBaseVersion != null) && (string.IsNullOrEmpty(BaseVersion) || new Version(BaseVersion) < new Version(msp.FullBaseVersion)))
                            {
                                BaseVersion = msp.FullBaseVersion;
                            }
                            _installedUpdates.Add(msp.Sequence, msp);
                        }
                        catch (Exception ex)
                        {
                            Log(string.Format("Error: {0}{1}Stack: {2}", ex.Message, Environment.NewLine, ex.StackTrace));
                        }
                    }
                }
            }
        }

        #region Error Logging
        /// <summary>
        /// Appends one timestamped line to the installer log in LogsFolder. Every failure is
        /// swallowed, so logging never throws. When LogsFolder is null, as after a failed product
        /// check, nothing is written.
        /// </summary>
        public void Log(string sErrorMsg)
        {
            try
            {
                using (StreamWriter log = new StreamWriter(Path.Combine(LogsFolder, Constants.InstallerLogFile), true))
                {
                    log.WriteLine("{0}:==>{1}", DateTime.Now, sErrorMsg);
                    log.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
