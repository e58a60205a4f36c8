using NetGW.Utility.DomainModel.Stone;

namespace NetGW.Service.Gateway.Service.Abstract
{
    /// <summary>
    /// The Stone Service handles all the stone functions necessary to launch and maintain the stone with custom configurations for NetGatway.
    /// </summary>
    public interface IStoneService
    {
        /// <summary>
        /// Gets the stone is running.
        /// </summary>
        /// <value>
        /// The stone is running.
        /// </value>
        public bool StoneIsRunning { get; }

        /// <summary>
        /// Starts the Gemstone server.
        /// </summary>
        /// <returns>true if start success otherwise false.</returns>
        public bool Start(StoneConfig config, bool stopOnFailedStart = true);

        /// <summary>
        /// Stops the Gemstone server.
        /// </summary>
        public void Stop();
    }
}
