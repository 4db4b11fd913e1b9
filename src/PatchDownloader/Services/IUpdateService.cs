using System.Collections.Generic;
namespace PatchDownloader.Services
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="Services.IUpdateService")]
    public interface IUpdateService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetAllUpdates", ReplyAction="http://tempuri.org/IUpdateService/GetAllUpdatesResponse")]
        System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetAllUpdates(int productId, int grouid, string username, string basebuild);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetLatest", ReplyAction="http://tempuri.org/IUpdateService/GetLatestResponse")]
        System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetLatest(int productId, int grouid, string username, string basebuild, string updatebuild);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetAllUpdatesEx", ReplyAction="http://tempuri.org/IUpdateService/GetAllUpdatesExResponse")]
        System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetAllUpdatesEx(int productId, int grouid, string username, string basebuild, string culName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetLatestEx", ReplyAction="http://tempuri.org/IUpdateService/GetLatestExResponse")]
        System.Collections.Generic.List<PatchDownloader.Services.UpdateInfo> GetLatestEx(int productId, int grouid, string username, string basebuild, string updatebuild, string culName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/CheckStatus", ReplyAction="http://tempuri.org/IUpdateService/CheckStatusResponse")]
        PatchDownloader.Services.UpdateInfo CheckStatus(int productId, int grouid, string username, string basebuild, string updatebuild, ref System.Nullable<int> type, ref System.Nullable<System.DateTime> expireyDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/CheckStatusEx", ReplyAction="http://tempuri.org/IUpdateService/CheckStatusExResponse")]
        PatchDownloader.Services.UpdateInfo CheckStatusEx(int productId, int grouid, string username, string basebuild, string updatebuild, ref System.Nullable<int> type, ref System.Nullable<System.DateTime> expireyDate, string culName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/IsInBetaProgram", ReplyAction="http://tempuri.org/IUpdateService/IsInBetaProgramResponse")]
        bool IsInBetaProgram(int groupid);
    }
}
