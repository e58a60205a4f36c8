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
        FaxMemoryRxBox = 6,
        // Members the callers use.
        Annotation = 7,
        Confidential = 8,
        confirmation_box = 9,
        Custom = 10,
        fax_subaddress_box = 11,
        Fax = 12,
        FaxRxBox = 13,
        FaxRxMemory = 14,
        FaxRxMemoryBox = 15,
        FaxSendReservation = 16,
        FaxSubAddress = 17,
        Group = 18,
        PCPrintBox = 19,
        polling_box = 20,
        Polling = 21,
        PollingBox = 22,
        PollingTxBox = 23,
        PublicBox = 24,
        PublicColorFaxRx = 25,
        PublicMonoFaxRx = 26,
        RamBox = 27,
        SavingBox = 28,
        SendReceive = 29,
        Stamp = 30,
        SubAddressBox = 31,
        TemporaryBox = 32,
        user_box = 33,
        User = 34,
        fax_box = FaxBox,
        stamp_box = StampBox,
        UserBox = user_box
    }
}
