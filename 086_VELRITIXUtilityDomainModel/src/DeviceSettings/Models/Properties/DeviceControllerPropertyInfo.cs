namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// It contains the logic type Utility -> Controller, Display -> Device.
    /// </summary>
    public class DeviceControllerPropertyInfo
    {
        /// <summary>
        /// Backing field for the property <see cref="ReadOnly"/>.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Backing field for the property <see cref="LogicType"/>.
        /// </summary>
        private int logicType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerPropertyInfo"/> class.
        /// </summary>
        /// <param name="readOnly">Is this property readable only.</param>
        /// <param name="logicType">The controller logic type.</param>
        public DeviceControllerPropertyInfo(bool readOnly, int logicType)
        {
            this.ReadOnly = readOnly;
            this.LogicType = logicType;
        }

        /// <summary>
        /// Defines whether the current value is readable only.
        /// </summary>
        public bool ReadOnly
        {
            get { return this.isReadOnly; }
            private set { this.isReadOnly = value; }
        }

        /// <summary>
        /// Gets LogicType.
        /// </summary>
        public int LogicType
        {
            // The meaning of each LogicType number is not defined in this class; it is stored as
            // given.
            get => this.logicType;
            private set => this.logicType = value;
        }
    }
}
