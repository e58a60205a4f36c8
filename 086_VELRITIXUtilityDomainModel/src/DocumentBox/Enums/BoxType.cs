/*
 * Document box kinds; the first six run 1 to 6, the next names have scattered numbers of their
 * own, and the lower-case and later names are aliases of those six. No member is 0, so a default
 * BoxType matches no name.
 */
namespace VELRITIX.Utility.DomainModel.DocumentBox.Enums
{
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
        Custom = 10,
        Fax = 12,
        FaxSendReservation = 16,
        FaxSubAddress = 17,
        Group = 18,
        PCPrintBox = 19,
        RamBox = 27,
        SavingBox = 28,
        SendReceive = 29,
        Stamp = 30,
        TemporaryBox = 32,
        User = 34,
        /// <summary>
        /// Custom 10 and Fax 12 above are separate values, while fax_box and every name below equal
        /// one of the first six, e.g. PublicMonoFaxRx == FaxBox == 2.
        /// </summary>
        fax_box = FaxBox,
        stamp_box = StampBox,
        user_box = CustomBox,
        UserBox = CustomBox,
        PublicBox = CustomBox,
        FaxRxBox = FaxBox,
        PublicMonoFaxRx = FaxBox,
        fax_subaddress_box = SubAddress,
        SubAddressBox = SubAddress,
        PublicColorFaxRx = SubAddress,
        polling_box = FaxPollingBox,
        PollingBox = FaxPollingBox,
        PollingTxBox = FaxPollingBox,
        Polling = FaxPollingBox,
        confirmation_box = FaxMemoryRxBox,
        FaxRxMemoryBox = FaxMemoryRxBox,
        FaxRxMemory = FaxMemoryRxBox
    }
}
