namespace OBROVIK.Main.ProcessController
{
    /// <summary>
    /// Asks for the running host to be restarted.
    /// </summary>
    public interface IHostRestarter
    {
        /// <summary>
        /// Whether a restart has been asked for.
        /// </summary>
        bool RestartRequested { get; }

        void Restart();
    }
}
