/*
 * Fax port restrictions; Unknouwn is -1, No_Restriction 0 and the two port inhibitions 2 and 3, so
 * no member has the value 1; later names run 4 to 16.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum faxPortRestrictions
    {
        Unknouwn = -1,
        No_Restriction = 0,
        Inhibition_Port1 = 2,
        Inhibition_Port2 = 3,
        // Members the callers use.
        BothPortsMustBelowLimit = 4,
        Fax1Restricted = 5,
        Fax2Restricted = 6,
        Full = 7,
        GrantedTo = 8,
        None = 9,
        NotAssignedOrUnknown = 10,
        NotPermitted = 11,
        NotRestricted = 12,
        OnePortMustBelowLimit = 13,
        Other = 14,
        Permitted = 15,
        RefusedTo = 16
    }
}
