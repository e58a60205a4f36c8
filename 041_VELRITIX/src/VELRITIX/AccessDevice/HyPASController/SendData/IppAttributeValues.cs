namespace VELRITIX.AccessDevice.HyPASController.SendData
{
    /// <summary>
    /// IPP operation
    /// </summary>
    public enum IppOperation
    {
        /// <summary>
        /// Get printer attributes operation.
        /// </summary>
        GetPrinterAttributes = 0x0B,
        /// <summary>
        /// Print job operation.
        /// </summary>
        PrintJob = 0x02,
    }

    /// <summary>
    /// List headers in IPP part of HTTP request
    /// </summary>
    public enum IppTag
    {
        /// <summary>
        /// Character set.
        /// </summary>
        CharacterSet = 0x47,
        /// <summary>
        /// Tag URI.
        /// </summary>
        uri = 0x45,
        /// <summary>
        /// Name without language.
        /// </summary>
        NameWithoutLanguage = 0x42,
        /// <summary>
        /// Tag keyword.
        /// </summary>
        Keyword = 0x44,
        /// <summary>
        /// Tag Natural language.
        /// </summary>
        NaturalLanguage = 0x48,
    }
}
