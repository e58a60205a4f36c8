namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum faxPortRestrictions
    {
        /// <summary>
        /// Keep the member name as spelled. Value 1 is not used, so the ports map to 2 and 3.
        /// </summary>
        Unknouwn = -1,
        No_Restriction = 0,
        Inhibition_Port1 = 2,
        Inhibition_Port2 = 3
    }
}
