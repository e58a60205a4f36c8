namespace VELRITIX.Main.Launcher
{
    /// <summary>
    /// Stores the NMD start up arguments
    /// <para>args[0] = Process ID</para>
    /// <para>args[1] = Registry Host URL</para>
    /// <para>args[2] = Is started by the service</para>
    /// </summary>
    internal class ObrovikStartupArgs
    {
        public string ProcessId { get; }
        public string RegistryHostUrl { get; }
        public bool IsStartedByService { get; }
        public bool IsStartedViaNativeWarpper { get; }

        public ObrovikStartupArgs(string[] args)
        {
            // Main Process scenario
            if (args.Length == 0) {
                // With no arguments this is the main process, so the fixed id "proc_main" is used
                // and the registry URL stays null.
                IsStartedViaNativeWarpper = true;
                ProcessId = "proc_main";

                return;
            }

            // Subprocess
            this.ProcessId = args[0];

            // A lone process id is accepted; RegistryHostUrl then stays null and
            // IsStartedByService stays false.
            if (args.Length > 1) {
                this.RegistryHostUrl = args[1];
            }

            if (args.Length > 2) {
                // Only the exact, case-sensitive text "/service" counts; any other third argument
                // leaves this false.
                IsStartedByService = (args[2] == "/service");
            }
        }
    }
}
