using System;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller.Package;

namespace QuadaRo.Updates
{
    /// <summary>
    /// What InstallerEx needs of one patch package (.msp), read through Windows Installer. A
    /// package that can't be opened or read throws.
    /// </summary>
    public class MSPFileInfo
    {
        /// <summary>
        /// Whether the patch is a new base: its MsiPatchMetadata property MinorUpdateTargetRTM is 1.
        /// </summary>
        public bool IsRebased { get; private set; }
        /// <summary>
        /// The product version that the patch's transform upgrades to.
        /// </summary>
        public string Version { get; private set; }
        /// <summary>
        /// The product version that the patch's transform targets, the build it was made on; null
        /// when the package has no transform.
        /// </summary>
        public string FullBaseVersion { get; private set; }
        /// <summary>
        /// The Sequence of the package's MsiPatchSequence table.
        /// </summary>
        public Version Sequence { get; private set; }

        public MSPFileInfo(string mspPath)
        {
            using (PatchPackage patch = new PatchPackage(mspPath))
            {
                TransformInfo transform = patch.GetTransformsInfo(false).FirstOrDefault();
                if (transform != null)
                {
                    Version = transform.UpgradeProductVersion;
                    FullBaseVersion = transform.TargetProductVersion;
                }

                Sequence = new Version((string)patch.ExecuteScalar("SELECT `Sequence` FROM `MsiPatchSequence`"));
                IsRebased = patch.Tables.Contains("MsiPatchMetadata")
                    && "1" == (string)patch.ExecuteScalar("SELECT `Value` FROM `MsiPatchMetadata` WHERE `Property` = ?", "MinorUpdateTargetRTM");
            }
        }
    }
}
