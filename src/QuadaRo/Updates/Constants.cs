/*
 * Shared constants for the update code: class-name strings, executable and installer file names,
 * ini, log and XML file names, a mutex name, a BITS job description prefix, install folder names,
 * a group and product number, and registry hive and key paths.
 */
namespace QuadaRo.Updates
{
	public static class Constants
	{
		public const string PLATFORM_CLASS = "ORPLAT.EXE QUADARO";
		public const string PLATFORM_CLASS_DEBUG = "ORPLATD.EXE QUADARO";
		public const string GATEWAY_CLASS = "TCGATEWAY.EXE QUADARO";
        public const string TSDEV_CLASS = "TSDEV.EXE QUADARO";
		public const string TICKER_CLASS = "TSTickerWndClass";

		public const string PLATFORM_EXE = "ORPlat.exe";
		public const string GATEWAY_EXE = "TCGateway.exe";
		public const string INSTALLER = "PatchInstaller.exe";
		public const string INSTALLER_RESOURCES = "PatchInstaller.resources.dll";
		public const string WinInstPackage = "Microsoft.Deployment.WindowsInstaller.Package.dll";
		public const string INSTALLER_SUPPORT = "Microsoft.Deployment.WindowsInstaller.dll";

		public const string PATCHING_INI = "Patching.ini";
		public const string REGISTER_INI = "Register.ini";

        public const string BITS_LOG = "Bits.log";
        public const string AVAILABLE_UPDATES_XML = "AvailableUpdates.xml";
        public const string UPDATES_GUIDS_XML = "ServiceGuids.xml";
		public const string InstallerLogFile = "Updates.log";

		public const string AVAILABLE_UPDATES_MUTEX = @"Patches_{3A10FCE4-E094-423e-9613-F556799BBE43}";
		public const string BITS_DESCRIPTION_PREFIX = "TS_{3FE62434-C47D-44eb-B860-243E13FF5426}";

		public const string tsPath1 = "QuadaRo Technologies";
		public const string tsPath2 = "QuadaRo";
		public const string tsConfigini = "tsconfig.ini";

        public const int PATCHDOWNLOADER_GROUP = 9;

        public const int ProductId = 10;

		/// <summary>
		/// Hive names are spelled out in full as the registry's root key names.
		/// </summary>
		public const string Key_Current="HKEY_CURRENT_USER";
		public const string Key_LocalMachine="HKEY_LOCAL_MACHINE";
		public const string Key_Versions = @"Software\QuadaRo Technologies\QuadaRo\Versions";
		/// <summary>
		/// Same key as Key_Versions but under Wow6432Node, where 64-bit Windows keeps the registry
		/// view of 32-bit applications.
		/// </summary>
		public const string Key_Versions64 = @"Software\Wow6432Node\QuadaRo Technologies\QuadaRo\Versions";
		/// <summary>
		/// Starts with a backslash so it can be appended to a key path such as Key_Versions.
		/// </summary>
		public const string Key_Common =@"\Common";

    }
}
