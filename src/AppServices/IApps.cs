namespace UpdateService.AppServices
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AppServices.IApps")]
    public interface IApps
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/TestConnection", ReplyAction="http://tempuri.org/IApps/TestConnectionResponse")]
        bool TestConnection();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/TestConnection", ReplyAction="http://tempuri.org/IApps/TestConnectionResponse")]
        System.Threading.Tasks.Task<bool> TestConnectionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/GetApps", ReplyAction="http://tempuri.org/IApps/GetAppsResponse")]
        System.Data.DataSet GetApps(string UserName, string Language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/GetApps", ReplyAction="http://tempuri.org/IApps/GetAppsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAppsAsync(string UserName, string Language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/GetAppProfile", ReplyAction="http://tempuri.org/IApps/GetAppProfileResponse")]
        System.Data.DataSet GetAppProfile(string UserName, string Language, string AppID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApps/GetAppProfile", ReplyAction="http://tempuri.org/IApps/GetAppProfileResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAppProfileAsync(string UserName, string Language, string AppID);
    }
}
