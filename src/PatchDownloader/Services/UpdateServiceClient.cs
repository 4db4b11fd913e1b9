namespace PatchDownloader.Services {
    using System;
    using System.Collections.Generic;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateServiceClient : System.ServiceModel.ClientBase<IUpdateService>, IUpdateService {
        
        public UpdateServiceClient() {
        }
        
        public UpdateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetAllUpdates(int productId, int grouid, string username, string basebuild) {
            return base.Channel.GetAllUpdates(productId, grouid, username, basebuild);
        }
        
        public System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetLatest(int productId, int grouid, string username, string basebuild, string updatebuild) {
            return base.Channel.GetLatest(productId, grouid, username, basebuild, updatebuild);
        }
        
        public System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetAllUpdatesEx(int productId, int grouid, string username, string basebuild, string culName) {
            return base.Channel.GetAllUpdatesEx(productId, grouid, username, basebuild, culName);
        }
        
        public System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetLatestEx(int productId, int grouid, string username, string basebuild, string updatebuild, string culName) {
            return base.Channel.GetLatestEx(productId, grouid, username, basebuild, updatebuild, culName);
        }
        
        public PatchDownloader.Services.UpdateInfo CheckStatus(int productId, int grouid, string username, string basebuild, string updatebuild, ref System.Nullable<int> type, ref System.Nullable<System.DateTime> expireyDate) {
            return base.Channel.CheckStatus(productId, grouid, username, basebuild, updatebuild, ref type, ref expireyDate);
        }
        
        public PatchDownloader.Services.UpdateInfo CheckStatusEx(int productId, int grouid, string username, string basebuild, string updatebuild, ref System.Nullable<int> type, ref System.Nullable<System.DateTime> expireyDate, string culName) {
            return base.Channel.CheckStatusEx(productId, grouid, username, basebuild, updatebuild, ref type, ref expireyDate, culName);
        }
        
        public bool IsInBetaProgram(int groupid) {
            return base.Channel.IsInBetaProgram(groupid);
        }

    }
}
