namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Represents a DeviceLifeCounters entity.
    /// </summary>
    public class DeviceLifeCounters
    {
        #region Private Fields

        /// <summary>
        /// Device life counter (total).
        /// </summary>
        private long? lifeCountTotal;

        /// <summary>
        /// Device life counter (color total).
        /// </summary>
        private long? colorLifeCountTotal;

        /// <summary>
        /// Device life counter (total).
        /// </summary>
        private long? totalTotal;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the field 'LifeCountTotal'
        /// </summary>
        public long? LifeCountTotal { get => lifeCountTotal; set => lifeCountTotal = value; }

        /// <summary>
        /// Gets or sets the field 'ColorLifeCountTotal'
        /// </summary>
        public long? ColorLifeCountTotal { get => colorLifeCountTotal; set => colorLifeCountTotal = value; }

        /// <summary>
        /// Gets or sets the field 'totalTotal'
        /// </summary>
        public long? TotalTotal { get => totalTotal; set => totalTotal = value; }
        #endregion
    }
}
