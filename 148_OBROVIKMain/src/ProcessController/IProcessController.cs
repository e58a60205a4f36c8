using System.Collections.Generic;

namespace OBROVIK.Main.ProcessController
{
    /// <summary>
    /// Starts and stops the processes of the program (the main process and its sub-processes
    /// such as proc_replica), each one a new run of this program with the process id as its
    /// first argument.
    /// </summary>
    public interface IProcessController
    {
        /// <summary>
        /// Starts the process; returns whether it was started.
        /// </summary>
        bool Execute(string procId);

        /// <summary>
        /// Whether a process started by this controller is still running.
        /// </summary>
        bool IsRunning(string procId);

        /// <summary>
        /// Stops a process started by this controller.
        /// </summary>
        void Stop(string procId);

        /// <summary>
        /// Stops every process started by this controller.
        /// </summary>
        void StopAll();

        /// <summary>
        /// The ids of the processes started by this controller that are still running.
        /// </summary>
        IEnumerable<string> GetRunningProcesses();
    }
}
