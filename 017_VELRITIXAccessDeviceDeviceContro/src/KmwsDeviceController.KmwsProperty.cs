using System;

namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class KmwsDeviceController
    {
        /// <summary>
        ///     One property that the web service controller answers: the device controller
        ///     property ID and where its value lives in the device's web service data.
        /// </summary>
        public class KmwsProperty
        {
            /// <summary>
            /// Device controller property ID.
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// Same as <see cref="ID"/>.
            /// </summary>
            public int Id
            {
                get { return ID; }
            }

            /// <summary>
            /// Same as <see cref="ID"/> (the name the signature convertor switches on).
            /// </summary>
            public int propertyInfo => ID;

            /// <summary>
            /// ID of the entry point (web service item) the property reads.
            /// </summary>
            public int TorlelinPropertyId { get; set; }

            /// <summary>
            /// Name (path) of the value in the web service entry.
            /// </summary>
            public string TorlelinPro { get; set; }

            /// <summary>
            /// Device feature number the property belongs to.
            /// </summary>
            public int DeviceFeatureNo { get; set; }

            /// <summary>
            /// Device function ID of the property.
            /// </summary>
            public int DeviceFunctionID { get; set; }

            /// <summary>
            /// MFP type code of the property.
            /// </summary>
            public int MFPType { get; set; }

            /// <summary>
            /// Full name of the value object type.
            /// </summary>
            public string TypeFullName { get; set; }

            /// <summary>
            /// Full name of the domain model type the value is mapped to.
            /// </summary>
            public string DomainModelNamespace { get; set; }

            /// <summary>
            /// Full name of the type of the value.
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// Full name of the data type of the value.
            /// </summary>
            public string DataTypeName { get; set; }

            public string DataType()
            {
                return DataTypeName;
            }

            public int GetDeviceFunctionID()
            {
                return DeviceFunctionID;
            }

            public int GetMFPType()
            {
                return MFPType;
            }

            /// <summary>
            /// Key of the property in property tables: its ID.
            /// </summary>
            public int getPropertyKey()
            {
                return ID;
            }
        }
    }
}
