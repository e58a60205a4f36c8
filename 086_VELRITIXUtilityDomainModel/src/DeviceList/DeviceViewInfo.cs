using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents a view name and number of devices in the view.
    /// </summary>
    [DataContract]
    public class DeviceViewInfo
    {
        /// <summary>
        /// No Name is given to the DataContract here, so the contract name comes from the class
        /// name.
        /// </summary>
        private string viewName;
        /// <summary>
        /// A view name paired with its device count.
        /// </summary>
        private int numberOfDevices;

        /// <summary>
        /// Gets or sets a view name.
        /// </summary>
        [DataMember(Name = "viewName")]
        public string ViewName { get { return this.viewName; } set { this.viewName = value; } }
        
        /// <summary>
        /// Gets or sets a number of ddevices in the view.
        /// </summary>
        [DataMember(Name = "numberOfDevices")]
        public int NumberOfDevices { get { return this.numberOfDevices; } set { this.numberOfDevices = value; } }
    }
}
