/*
 * Starts the Windows service host with one KMLDAService instance and logs around it;
 * ServiceBase.Run blocks until the service stops, so the last entry comes only then.
 */
using System.ServiceProcess;

namespace LDAService {
    static class Program {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        static void Main() {
            Log.Append("Main started");
            var ServicesToRun = new ServiceBase[] 
            { 
                new KMLDAService() 
            };
            Log.Append("Main before ServiceBase.Run(ServicesToRun);");
            ServiceBase.Run(ServicesToRun);
            Log.Append("Main finished");
        }
    }
}
