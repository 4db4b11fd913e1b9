// Stand-in for the vendor's update service: answers GetLatestEx from the catalog updates.xml and the
// files in patches/ of its folder; the operations that the program doesn't call are not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using PatchDownloader.Services;

namespace UpdateServiceStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class UpdateService : IUpdateService
    {
        private readonly string folder;

        public UpdateService(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// The catalog's updates of the product for the base build that are newer than the caller's
        /// update build, oldest first.
        /// </summary>
        public List<UpdateInfo> GetLatestEx(int productId, int grouid, string username, string basebuild, string updatebuild, string culName)
        {
            Version updateVersion = new Version(updatebuild);
            return XDocument.Load(Path.Combine(folder, "updates.xml")).Root.Elements("update")
                .Where(u => (int)u.Attribute("productId") == productId && (string)u.Attribute("baseBuild") == basebuild)
                .Select(u => new { Element = u, Version = new Version((string)u.Attribute("version")) })
                .Where(u => u.Version > updateVersion)
                .OrderBy(u => u.Version)
                .Select(u => ToUpdateInfo(u.Element))
                .ToList();
        }

        private UpdateInfo ToUpdateInfo(XElement update)
        {
            FileInfo file = new FileInfo(Path.Combine(folder, "patches", (string)update.Attribute("file")));
            return new UpdateInfo
            {
                BaseBuild = (string)update.Attribute("baseBuild"),
                Version = (string)update.Attribute("version"),
                Name = (string)update.Attribute("name"),
                Description = (string)update.Attribute("description"),
                IsCritical = (bool)update.Attribute("critical"),
                Size = (int)file.Length,
                URL = new Uri(file.FullName).AbsoluteUri
            };
        }

        public List<UpdateInfo> GetAllUpdates(int productId, int grouid, string username, string basebuild)
        {
            throw new NotSupportedException();
        }

        public List<UpdateInfo> GetLatest(int productId, int grouid, string username, string basebuild, string updatebuild)
        {
            throw new NotSupportedException();
        }

        public List<UpdateInfo> GetAllUpdatesEx(int productId, int grouid, string username, string basebuild, string culName)
        {
            throw new NotSupportedException();
        }

        public UpdateInfo CheckStatus(int productId, int grouid, string username, string basebuild, string updatebuild, ref int? type, ref DateTime? expireyDate)
        {
            throw new NotSupportedException();
        }

        public UpdateInfo CheckStatusEx(int productId, int grouid, string username, string basebuild, string updatebuild, ref int? type, ref DateTime? expireyDate, string culName)
        {
            throw new NotSupportedException();
        }

        public bool IsInBetaProgram(int groupid)
        {
            throw new NotSupportedException();
        }
    }
}
