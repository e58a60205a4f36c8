using System;
using System.ServiceModel;
using System.ServiceProcess;

namespace LDAService {
    /// <summary>
    /// The Windows service: at start it scans the printers (LocalDeviceAgent.Initialize) and opens
    /// the WCF server that 017's device controller calls at http://{ip}:9000/Jalrovik/LDA/
    /// (BasicHttpBinding, SOAP 1.1); at stop it closes both.
    /// </summary>
    class KMLDAService : ServiceBase {
        private const string ADDRESS = "http://localhost:9000/Jalrovik/LDA/";
        private ServiceHost host;

        public KMLDAService() {
            ServiceName = "KMLDAService";
        }

        protected override void OnStart(string[] args) {
            Log.Append("KMLDAService.OnStart() started");
            LocalDeviceAgent.Instance.Initialize();
            host = new ServiceHost(typeof(LocalDeviceAgentService), new Uri(ADDRESS));
            host.AddServiceEndpoint(typeof(ILDAService), new BasicHttpBinding(), "");
            host.Open();
            Log.Append("KMLDAService.OnStart() listening at " + ADDRESS);
        }

        protected override void OnStop() {
            Log.Append("KMLDAService.OnStop() started");
            if (host != null) {
                host.Close();
            }
            LocalDeviceAgent.Instance.Dispose();
        }
    }
}
