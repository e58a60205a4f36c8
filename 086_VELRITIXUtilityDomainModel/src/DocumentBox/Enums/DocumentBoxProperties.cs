/*
 * Fields of a document box, numbered 0 to 16 in order; Unknown is -1, outside that range, while
 * default(DocumentBoxProperties) is BoxNumber.
 */
namespace VELRITIX.Utility.DomainModel.DocumentBox.Enums
{
    public enum DocumentBoxProperties
    {
        BoxNumber = 0,
        BoxName = 1,
        BoxType = 2,
        BoxOwner = 3,
        BoxOwnerType = 4,
        BoxPermission = 5,
        BoxPassword = 6,
        BoxPasswordRequired = 7,
        BoxUsage = 8,
        BoxCapacity = 9,
        BoxFileDeletion = 10,
        OverWrite = 11,
        SubAddress = 12,
        BoxDeleteAfterPrint = 13,
        BoxDeleteAfterPrintSpecified = 14,
        NWDomain = 15,
        BoxDeleteAfterSend = 16,

        Unknown = -1
    }
}
