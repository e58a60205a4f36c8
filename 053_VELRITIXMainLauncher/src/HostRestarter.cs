using OBROVIK.Main.ProcessController;

namespace VELRITIX.Main.Launcher
{
   /// <summary>
   /// This implementation of the IHostRestarter interface for use in the VELRITIX 
   /// Subprocess only records that a restart was requested.  In VELRITIX it is not this process's job to restart
   /// itself.
   /// </summary>
internal class HostRestarter : IHostRestarter
   {
      /// <summary>
      /// Only ever goes from false to true; nothing here resets it, so callers read it after the
      /// host stops to decide whether to restart.
      /// </summary>
      public bool RestartRequested { get; private set; } = false;
      public void Restart()
      {
         // Records the request only; the host keeps running and the process never restarts itself.
         this.RestartRequested = true;
      }
   }
}
