using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using CyvaTixApi;
using IPSxCore;

namespace IPSxServer
{
    /// <summary>
    /// The project server's Windows service: hosts ProjectService at http(s)://host:port/ProjectService/,
    /// the HTTP contract on .../http and the MTOM (streamed) one on .../mtom, for the bindings of
    /// 023's ProjectClient. Settings (IPSxServer.exe.config): port (8080, 8443 with SSL) and dataDir
    /// (the repository is its LocalProjects).
    /// </summary>
    public class ProjectServer : ServiceBase
    {
        public static string Name = "IPS12Server";
        public static string Description = "IPS12 project server: managed and shared projects, batches and users for the stations";

        private ServiceHost host;

        public ProjectServer()
        {
            ServiceName = Name;
        }

        protected override void OnStart(string[] args)
        {
            // Server mode, as the console's: shared data, the server user.
            SystemVariables.IsServer = true;
            SystemVariables.IsSharedData = true;
            ProjectManager.CurrentUser = User.ServerUser;
            var settings = ConfigurationManager.AppSettings;
            if (!string.IsNullOrEmpty(settings["dataDir"]))
                SystemVariables.SetDataDir(settings["dataDir"]);
            System.IO.Directory.CreateDirectory(ProjectManager.LocalRepositoryPath);
            bool useSsl = ManagedProjectServiceSettings.Settings.UseSsl;
            string port = string.IsNullOrEmpty(settings["port"]) ? (useSsl ? "8443" : "8080") : settings["port"];
            var security = useSsl ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            host = new ServiceHost(typeof(ProjectService), new Uri((useSsl ? "https://" : "http://") + "localhost:" + port + "/ProjectService/"));
            host.AddServiceEndpoint(typeof(IProjectServiceHttp), new BasicHttpBinding(security) { MaxReceivedMessageSize = int.MaxValue }, "http");
            var transport = useSsl ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            transport.TransferMode = TransferMode.Streamed;
            transport.MaxReceivedMessageSize = long.MaxValue;
            host.AddServiceEndpoint(typeof(IProjectServiceMtom), new CustomBinding(new MtomEncoding(), transport), "mtom");
            host.Open();
        }

        protected override void OnStop()
        {
            host.Close();
        }
    }
}
