using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
	/// <summary>
	///  Serial class
	/// </summary>
    public class Serial : BaseDeviceControllerType
    {
        /// <summary>
        ///  serialType
        /// </summary>		
        private string serialType = null;

        /// <summary>
        ///  serialNumber
        /// </summary>		
        private string serialNumber = null;

        /// <summary>
        ///  Gets or sets the serial type
        /// </summary>
        public string SerialType
        {
            get
            {
                return serialType;
            }
            set
            {
                serialType = value;
            }
        }

        /// <summary>
        ///  Gets or sets the serial number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public Serial()
        {
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="serialType">serial type</param>
        /// <param name="serialNumber">serial number</param>
        public Serial(string serialType, string serialNumber)
        {
            // Assigns through the properties, so any logic later added to the setters also runs at
            // construction.
            this.SerialType = serialType;
            this.SerialNumber = serialNumber;
        }

        protected override void Init()
        {
            // Both properties are stored through the base type's plain save list.
            savePropertiesNames.Add("SerialType");
            savePropertiesNames.Add("SerialNumber");
        }

    }	

}
