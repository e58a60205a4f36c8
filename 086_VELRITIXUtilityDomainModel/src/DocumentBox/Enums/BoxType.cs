namespace VELRITIX.Utility.DomainModel.DocumentBox.Enums
{
    /// <summary>
    /// There is no zero member, so the default value is not a box type.
    /// </summary>
    public enum BoxType
    {
        CustomBox = 1,
        FaxBox = 2,
        FaxPollingBox = 3,
        SubAddress = 4,
        StampBox = 5,
        FaxMemoryRxBox = 6
    }
}
