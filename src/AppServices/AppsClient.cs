namespace UpdateService.AppServices
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AppsClient : System.ServiceModel.ClientBase<global::UpdateService.AppServices.IApps>, global::UpdateService.AppServices.IApps
    {
        public AppsClient()
        {
        }

        public AppsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public AppsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AppsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AppsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public bool TestConnection()
        {
            return base.Channel.TestConnection();
        }

        public System.Threading.Tasks.Task<bool> TestConnectionAsync()
        {
            return base.Channel.TestConnectionAsync();
        }

        public System.Data.DataSet GetApps(string UserName, string Language)
        {
            return base.Channel.GetApps(UserName, Language);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetAppsAsync(string UserName, string Language)
        {
            return base.Channel.GetAppsAsync(UserName, Language);
        }

        public System.Data.DataSet GetAppProfile(string UserName, string Language, string AppID)
        {
            return base.Channel.GetAppProfile(UserName, Language, AppID);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetAppProfileAsync(string UserName, string Language, string AppID)
        {
            return base.Channel.GetAppProfileAsync(UserName, Language, AppID);
        }
    }
}
