namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    /// The type of device controller.
    /// </summary>
    public enum PACControllerType
    {
        /// <summary>
        /// Members have implicit values 0 and 1; inserting a member before BravaLia changes the
        /// stored value of BravaLia.
        /// </summary>
        Snmp,
        BravaLia
    }
}
