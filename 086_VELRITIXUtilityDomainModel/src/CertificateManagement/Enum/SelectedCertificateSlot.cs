/*
 * Slot_n holds n-1, from 0 to 4, and AutomaticSlotSelection is -1, outside that range.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

public enum SelectedCertificateSlot
{
    AutomaticSlotSelection = -1,
    Slot_1 = 0,
    Slot_2,
    Slot_3,
    Slot_4,
    Slot_5
}
