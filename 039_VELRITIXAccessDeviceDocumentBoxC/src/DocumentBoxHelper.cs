using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using VELRITIX.Utility.DomainModel.Device;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Works out which box kinds a device supports from its capability record and from properties
    /// read through a device controller.
    /// </summary>
    public class DocumentBoxHelper
    {
        #region Public Method

        /// <summary>
        /// Get the Supported Box Type
        /// </summary>
        /// <param name="adaptorParams">Parameter with Adaptor value.</param>
        /// <param name="capability">Represents the list of functions that the device supports.</param>
        /// <param name="maxQuota">The maximum box quota feature setting.</param>
        /// <returns>list of supported box type</returns>
        public static List<BoxType> GetSupportedTypes(DeviceAdaptorParams adaptorParams, DeviceCapability capability, int maxQuota)
        {
            return GetSupportedTypes(DeviceController.DeviceController.GetController(adaptorParams), capability, maxQuota);
        }


        /// <summary>
        /// Get the Supported Box Type
        /// </summary>
        /// <param name="controller">The IDeviceController implementation.</param>
        /// <param name="capability">Represents the list of functions that the device supports.</param>
        /// <param name="maxQuota">The maximum box quota feature setting.</param>
        /// <returns>list of supported box type</returns>
        public static List<BoxType> GetSupportedTypes(IDeviceController controller, DeviceCapability capability, int maxQuota)
        {
            // Entries go in this order: user box, one fax receive kind, polling, stamp, memory
            // reception. An empty list means none of the checks passed.
            List<BoxType> details = new List<BoxType>();
            // The user box is offered only when the quota setting is zero or more. A value of -1
            // or less suppresses it even when the device has storage.
            if (maxQuota > -1)
            {
                // A null capability flag counts as not supported, the same as false.
                if (capability.IsSupportHddSsd.HasValue)
                {
                    if (capability.IsSupportHddSsd.Value)
                    {
                        details.Add(BoxType.UserBox);
                    }
                }
            }

            if (capability.IsSupportFax.HasValue)
            {
                if (capability.IsSupportFax.Value)
                {
                    // Sub-address and plain fax receive boxes are never both listed. The
                    // sub-address property picks one of them.
                    details.Add(IsSubAddressSupported(controller) ? BoxType.SubAddressBox : BoxType.FaxRxBox);
                    // Polling is checked only for devices that report fax support.
                    if (IsFaxPollingSupported(controller))
                    {
                        details.Add(BoxType.PollingBox);
                    }
                }
            }

            // Stamp and memory reception are checked even without fax support, so they can appear
            // alone.
            if( IsStampBoxSupported(controller) )
            {
                details.Add(BoxType.StampBox);
            }
            if( IsFaxRxMemoryEnabled(controller) )
            {
                details.Add(BoxType.FaxRxMemoryBox);
            }
            return details;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Validate if device support sub address box creation
        /// </summary>
        /// <param name="controller">The IDeviceController implementation.</param>
        /// <returns>true if support otherwise false.</returns>
        public static bool IsSubAddressSupported(IDeviceController controller)
        {
            bool val = false;

            var value = (RequestResult)controller.GetProperty(2104343);
            // A missing or empty vector reads as not supported. Only the first element is
            // compared, and the match is exact and case-sensitive.
            if (value.VectorValue != null && value.VectorValue.Count > 0)
            {
                val = (string)value.VectorValue[0] == "Yes";
            }

            return val;
        }
        /// <summary>
        ///  is fax polling supported
        /// </summary>
        /// <param name="controller">The IDeviceController implementation.</param>
        /// <returns>true if support otherwise false.</returns>
        public static bool IsFaxPollingSupported(IDeviceController controller)
        {
            IEnumerable<string> _list = null;

            var value = (RequestResult)controller.GetProperty(2104282);
            if (value.VectorValue != null && value.VectorValue.Count > 0)
            {
                // Each element is cast to string, so a non-string element throws when Contains
                // enumerates the sequence.
                _list = value.VectorValue.ToArray().Select<object, string>(x => (string)x);
            }

            // The match is an exact, case-sensitive text compare against any element of the
            // vector.
            return _list != null && _list.Contains("FAX Polling Box");
        }
        /// <summary>
        /// Stamp Box Support
        /// </summary>
        /// <param name="controller">The IDeviceController implementation.</param>
        /// <returns>true if support otherwise false.</returns>
        public static bool IsStampBoxSupported(IDeviceController controller)
        {
            bool result = false;

            var value = (RequestResult)controller.GetProperty(2157848);
            // A null or errored property reads as not supported. This guard is not made in the
            // sub-address or polling checks.
            if (null != value && !value.isError())
            {
                if (value.VectorValue?.Count > 0)
                {
                    // Contains works on the raw object vector here, so the compare uses object
                    // equality with the string.
                    result = value.VectorValue.Contains("Stamp box");
                }
            }

            return result;
        }
        /// <summary>
        /// Memory Reception Support
        /// </summary>
        /// <param name="controller">The IDeviceController implementation.</param>
        /// <returns>true if support otherwise false.</returns>
        public static bool IsFaxRxMemoryEnabled(IDeviceController controller)
        {
            bool result = false;

            var value = (RequestResult)controller.GetProperty(6239);
            if (null != value && !value.isError())
            {
                // The compare is ordinal, so only the exact text "On" enables this. "on" or a null
                // string gives false.
                result = (string.CompareOrdinal(value.StringValue, "On") == 0);
            }

            return result;
        }
        #endregion
    }
}
