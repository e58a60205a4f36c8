namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// Document box type strings
    /// </summary>
    public static class DocumentBoxTypeString
    {
        /// <summary>
        /// User box
        /// </summary>
        public const string UserBox = "user_box";

        /// <summary>
        /// Fax box
        /// </summary>
        public const string FaxBox = "fax_box";

        /// <summary>
        /// Fax Polling box
        /// </summary>
        public const string FaxPollingBox = "fax_polling_box";

        /// <summary>
        /// Fax passcode (Sub-address) box
        /// </summary>
        public const string SubaddressBox = "subaddress_box";

        /// <summary>
        /// Stamp box
        /// </summary>
        public const string StampBox = "stamp_box";
    }
}
