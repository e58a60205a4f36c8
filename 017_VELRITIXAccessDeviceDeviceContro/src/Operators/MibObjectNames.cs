/*
 * Holds MIB object names that operators pass as adaptor keys; each constant's value equals its own
 * identifier, so a misspelled name fails to compile instead of sending an unknown key.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// MIB object names (adaptor keys) that operators pass by name; each constant is its own name.
    /// </summary>
    public static class MibObjectNames
    {
        public const string kmFaxDeviceBypassFeedEnable = "kmFaxDeviceBypassFeedEnable";
        public const string kmFaxDispatchRecodePrintEnable = "kmFaxDispatchRecodePrintEnable";
        public const string kmFaxDispatchRecodePrintPosition = "kmFaxDispatchRecodePrintPosition";
        public const string kmFaxPortRxStartSpeed = "kmFaxPortRxStartSpeed";
        public const string kmFaxPortTxStartSpeed = "kmFaxPortTxStartSpeed";
        public const string kmFaxPrivateNameUsingAccountName = "kmFaxPrivateNameUsingAccountName";
        /// <summary>
        /// These two mirror kmFaxDispatchRecodePrintEnable and kmFaxDispatchRecodePrintPosition
        /// above, as an Enable and Position pair under the kmIfaxOutgo prefix.
        /// </summary>
        public const string kmIfaxOutgoDispatchRecodePrintEnable = "kmIfaxOutgoDispatchRecodePrintEnable";
        public const string kmIfaxOutgoDispatchRecodePrintPosition = "kmIfaxOutgoDispatchRecodePrintPosition";
    }
}
