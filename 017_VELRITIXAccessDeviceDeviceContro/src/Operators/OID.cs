namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property ids of the counter and toner operators. No caller fixes them; init replaces them
    /// by the id the operator is created for.
    /// </summary>
    public enum OID
    {
        CombineCountNone = 0x7E80,
        CombineCountTwoInOne = 0x7E81,
        CombineCountFourInOne = 0x7E82,
        CombineCountTotal = 0x7E83,
        DuplexCountOneSided = 0x7E84,
        DuplexCountTwoSided = 0x7E85,
        DuplexCountTotal = 0x7E86,
        TonerActiveInformation = 0x7E87,
        TonerConfigurationStatus = 0x7E88
    }
}
